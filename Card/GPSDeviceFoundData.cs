/*
 * Records whether a GPS device was found and on which COM port. The setters are internal.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    public sealed class GPSDeviceFoundData : DataAbstractBase
    {
        private bool myIsFound;
        private int myCOMPortNumber;
        public bool IsFound
        {
            get
            {
                return myIsFound;
            }
            internal set
            {
                myIsFound = value;
            }
        }
        public int GPSComPortNumber
        {
            get
            {
                return myCOMPortNumber;
            }
            internal set
            {
                myCOMPortNumber = value;
            }
        }
        public GPSDeviceFoundData()
        {
            Erase();
        }
        /// <summary>
        /// Also runs from the constructor, so a new object is invalid and not found, with port -1.
        /// </summary>
        internal override void Erase()
        {
            IsValid = false;
            IsFound = false;
            // The value -1 means no port is known.
            myCOMPortNumber = -1;
        }
        internal override string InfoString()
        {
            return "GPSDeviceFoundData";
        }
    }
}
