/*
 * One state list covering the card, SIM and radio status, a missing profile, and the GPRS/UMTS
 * connection steps. Starting is first and so is the default value.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public enum RadioState
    {
        //TeldaLor Card states
        Starting,
        NoCard,
        Communicating,
        Initializing,

        NoSim,
        SimLocked,
        RadioTurningOn,
        RadioTurningOff,
        RadioOff,
        NoService,
        RegistrationDenied,

        //Main state
        NoProfile,

        //GPRS/UMTS states
        Idle,
        Connecting,
        Disconnecting,
        Connected

    }
}
