using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Access and store the data from the SIM card
    /// Network = DF
    /// </summary>
    public sealed class DataSubscriberNetwork : DataAbstractBase
    {
        private string mySmsServiceCenter;
        private string myVoicemailNumber;
        /// <summary>
        /// The setters are internal, so only code in this assembly can fill in the values read from
        /// the card.
        /// </summary>
        private string myICCID;
        private string myAPN;

        /// <summary>
        /// Get the SMSC - Short Message Service Center number
        /// </summary>
        /// <returns>SMSC number</returns>
        public string SmsServiceCenter
        {
            get
            {
                return mySmsServiceCenter;
            }
            internal set
            {
                mySmsServiceCenter = value;
            }
        }

        /// <summary>
        /// Get the voice mail box number
        /// </summary>
        /// <returns>Voice mail box number</returns>
        public string VoicemailNumber
        {
            get
            {
                return myVoicemailNumber;
            }
            internal set
            {
                myVoicemailNumber = value;
            }
        }

        /// <summary>
        /// Get the Integrated Circuit Card Identifier ICCID
        /// </summary>
        /// <returns>EF-ICCID</returns>
        public string ICCID
        {
            get
            {
                return myICCID;
            }
            internal set
            {
                myICCID = value;
            }
        }

        /// <summary>
        /// Access Point Name 
        /// </summary>
        public string APN
        {
            get
            {
                return myAPN;
            }
            internal set
            {
                myAPN = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DataSubscriberNetwork() : base()
        {
            // Erase runs from the constructor, so a new instance starts invalid with empty numbers
            // and an empty card serial.
            Erase();
        }

        /// <summary>
        /// Resets the network data to its empty state. The access point name is not cleared here
        /// and keeps its previous value across an erase.
        /// </summary>
        internal override void Erase()
        {
            Log.Card("DataSubscriberNetwork Erase");
            // Cleared first so the object reports invalid while the other fields are being reset.
            IsValid = false;
            // Empty strings rather than null, so callers can read these values without a null
            // check after an erase.
            SmsServiceCenter = string.Empty;
            ICCID = string.Empty;
            VoicemailNumber = string.Empty;
        }

        internal override String InfoString()
        {
            return "DataSubscriberNetwork";
        }
    }
}
