/*
 * Holds the GPS mode, fix interval and CME error code. The setters are internal, so only assembly
 * code can change them.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    public sealed class GPSControlData : DataAbstractBase
    {
        private GPSMode myMode;
        private int myFixInterval;
        private int myCMEErrorCode;
        public GPSMode Mode
        {
            get
            {
                return myMode;
            }
            internal set
            {
                myMode = value;
            }
        }
        public int FixInterval
        {
            get
            {
                return myFixInterval;
            }
            internal set
            {
                myFixInterval = value;
            }
        }
        public int CMEErrorCode
        {
            get
            {
                return myCMEErrorCode;
            }
            internal set
            {
                myCMEErrorCode = value;
            }
        }
        public GPSControlData()
        {
            Erase();
        }
        /// <summary>
        /// Also runs from the constructor. It sets the object invalid with mode Disabled and
        /// interval 0, while CMEErrorCode keeps its value across an erase.
        /// </summary>
        internal override void Erase()
        {
            IsValid = false;
            myMode = GPSMode.Disabled;
            myFixInterval = 0;
        }
        internal override string InfoString()
        {
            return "GPSControlData";
        }
    }
}
