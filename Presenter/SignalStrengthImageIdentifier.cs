/*
 * Names a signal strength picture by connection state, network type and level. ITrayPresenter
 * exposes one as SignalImageIndex. The values are implicit: NoService is 0 and takes the slot an
 * Unknown disconnected level Zero would use. So UnknownDisconnectedOne to Five are 1 to 5, and
 * each later group of six runs Zero to Five. For example, HsdpaDisconnectedZero is 6 and
 * EdgeDisconnectedFive is 29.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public enum SignalStrengthImageIdentifier
    {
        NoService,
        UnknownDisconnectedOne,
        UnknownDisconnectedTwo,
        UnknownDisconnectedThree,
        UnknownDisconnectedFour,
        UnknownDisconnectedFive,
        HsdpaDisconnectedZero,
        HsdpaDisconnectedOne,
        HsdpaDisconnectedTwo,
        HsdpaDisconnectedThree,
        HsdpaDisconnectedFour,
        HsdpaDisconnectedFive,
        UmtsDisconnectedZero,
        UmtsDisconnectedOne,
        UmtsDisconnectedTwo,
        UmtsDisconnectedThree,
        UmtsDisconnectedFour,
        UmtsDisconnectedFive,
        GprsDisconnectedZero,
        GprsDisconnectedOne,
        GprsDisconnectedTwo,
        GprsDisconnectedThree,
        GprsDisconnectedFour,
        GprsDisconnectedFive,
        EdgeDisconnectedZero,
        EdgeDisconnectedOne,
        EdgeDisconnectedTwo,
        EdgeDisconnectedThree,
        EdgeDisconnectedFour,
        EdgeDisconnectedFive,
        /// <summary>
        /// Connected values start at 30, so each connected member is its disconnected counterpart
        /// plus 30, and NoService pairs with UnknownConnectedZero. For example, UmtsConnectedThree
        /// is 30 + 12 + 3 = 45. Adding or reordering members shifts every later number.
        /// </summary>
        UnknownConnectedZero,
        UnknownConnectedOne,
        UnknownConnectedTwo,
        UnknownConnectedThree,
        UnknownConnectedFour,
        UnknownConnectedFive,
        HsdpaConnectedZero,
        HsdpaConnectedOne,
        HsdpaConnectedTwo,
        HsdpaConnectedThree,
        HsdpaConnectedFour,
        HsdpaConnectedFive,
        UmtsConnectedZero,
        UmtsConnectedOne,
        UmtsConnectedTwo,
        UmtsConnectedThree,
        UmtsConnectedFour,
        UmtsConnectedFive,
        GprsConnectedZero,
        GprsConnectedOne,
        GprsConnectedTwo,
        GprsConnectedThree,
        GprsConnectedFour,
        GprsConnectedFive,
        EdgeConnectedZero,
        EdgeConnectedOne,
        EdgeConnectedTwo,
        EdgeConnectedThree,
        EdgeConnectedFour,
        EdgeConnectedFive
    }

}
