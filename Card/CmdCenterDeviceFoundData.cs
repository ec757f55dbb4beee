/*
 * Carries a single device-found flag. Construction and Erase both set it, and IsValid, to false,
 * and only code inside the assembly can set the flag.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Object for transferring device status
    /// </summary>
    public sealed class CmdCenterDeviceFoundData : DataAbstractBase
    {
        private bool myIsDeviceFound;

        /// <summary>
        /// Is device found
        /// </summary>
        public bool IsDeviceFound
        {
            get { return myIsDeviceFound; }
            internal set { myIsDeviceFound = value; }
        }

        /////////////////////////////////////////////////////////////////////
        public CmdCenterDeviceFoundData()
        {
            Erase();
        }

        /////////////////////////////////////////////////////////////////////
        internal override void Erase()
        {
            IsValid = false;
            IsDeviceFound = false;
        }

        /////////////////////////////////////////////////////////////////////
        internal override string InfoString()
        {
            return "CmdCenterDeviceFoundData";
        }
    }
}
