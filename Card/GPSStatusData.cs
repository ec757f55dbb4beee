/*
 * Holds the GPS receiver status; the constructor's Erase starts it invalid and Off.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    public sealed class GPSStatusData : DataAbstractBase
    {
        private GPSStatus myStatus;
        public GPSStatus Status
        {
            get
            {
                return myStatus;
            }
            internal set
            {
                myStatus = value;
            }
        }
        /// <summary>
        /// True for every status except Off.
        /// </summary>
        public bool GPSReceiverOn
        {
            get
            {
                return myStatus != GPSStatus.Off;
            }
        }
        public GPSStatusData()
        {
            Erase();
        }
        internal override void Erase()
        {
            IsValid = false;
            myStatus = GPSStatus.Off;
        }
        internal override string InfoString()
        {
            return "GPSStatusData";
        }
    }
}
