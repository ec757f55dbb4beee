/*
 * Holds the card's identity strings (name, model, firmware and hardware versions, serial number,
 * build date) plus a reset flag and a list of adapter IDs, published to subscribers through
 * DataAbstractBase.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    public sealed class HardwareData
        : DataAbstractBase
    {
        private String myFriendlyName;
        private String myModel;
        private String myVersion;
        private String mySerialNumber;
        private String myFwBuildDate;
        private String myHardwareVersion;
        private bool myResetDone;

        /// <summary>
        /// Starts null and Erase does not touch it; unlike the other properties, its setter is
        /// public.
        /// </summary>
        private List<String> myAdapterIDs; 
    //
    // Public properties
    //

        public String FriendlyName
	{
	    get { return myFriendlyName; }
	    internal set { myFriendlyName = value; }
	}

        public String Model
	{
	    get { return myModel; }
	    internal set { myModel = value; }
	}

	public String Version
	{
	    get { return myVersion; }
	    internal set { myVersion = value; }
	}

	public String HardwareVersion
	{
	    get { return myHardwareVersion; }
	    internal set { myHardwareVersion = value; }
	}

	public String FwBuildDate
	{
	    get { return myFwBuildDate; }
	    internal set { myFwBuildDate = value; }
	}

	public bool ResetDone
	{
	    get { return myResetDone; }
	    internal set { myResetDone = value; }
	}

	public List<String> AdapterIDs
	{
	    get { return myAdapterIDs; }
	    set { myAdapterIDs = value; }
	}

        public String SerialNumber
	{
	    get { return mySerialNumber; }
	    internal set { mySerialNumber = value; }
	}

        //
        // Construction
        //

            public HardwareData()
            {
                // The constructor calls Erase so the object starts invalid with empty strings.
                Erase();
            }

        //
        // DataAbstract Overrides
        //

            internal override void Erase()
            {
                // Every string becomes empty rather than null, so readers get "" until a writer
                // sets them.
                IsValid = false;
                FriendlyName = string.Empty;
                Model = string.Empty;
                Version = string.Empty;
                SerialNumber = string.Empty;
                FwBuildDate = string.Empty;
                HardwareVersion = string.Empty;
                // ResetDone goes back to false; Erase does not call Notify, so subscribers are not
                // told of the reset.
                ResetDone = false;
            }

            internal override string InfoString()
            {
                return "HardwareData";
            }
        }

}
