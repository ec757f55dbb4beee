using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Access and store the data from the SIM card
    /// SIM files = DF +EF
    /// </summary>
    public sealed class DataSubscriberSim : DataAbstractBase
    {
        // Variables for parts of IMSI
        private string myImsi;
        private int myMobileCountryCode;
        /// <summary>
        /// The 3 digit and 2 digit forms are stored side by side; which one applies depends on the
        /// MNC length fields below.
        /// </summary>
        private int myMobileNetworkCode3Digit;
        private int myMobileNetworkCode2Digit;
        /// <summary>
        /// Three separate lengths are kept; only MncLength and MncLengthEfad are reset on erase.
        /// </summary>
        private MncLengthType myMncLength;
        private MncLengthType myMncLengthEfad;
        private MncLengthType myMncLengthOperator;

        private string myServiceProviderName;

        private byte myDisplayCondition;

        private string[] myPlmnStrings;

        private SIMTechnology simTechnology;

        private int plmnModeBit;

        /// <summary>
        /// Get the IMSI for SIM that unique identify
        /// the customer in the mobile network
        /// </summary>
        /// <returns>unique IMSI reference</returns>
        public string Imsi
        {
            get
            {
                return myImsi;
            }
            internal set
            {
                myImsi = value;
            }
        }

        /// <summary>
        /// Get the Mobile Country Code identifies the
        /// network country
        /// </summary>
        /// <returns>Mobile Country Code</returns>
        public int MobileCountryCode
        {
            get
            {
                return myMobileCountryCode;
            }
            internal set
            {
                myMobileCountryCode = value;
            }
        }

        /// <summary>
        /// Get the Mobile Network Code identifies the
        /// network operator
        /// </summary>
        /// <returns>Mobile Network Code</returns>
        public int MobileNetworkCode3Digit
        {
            get
            {
                return myMobileNetworkCode3Digit;
            }
            internal set
            {
                myMobileNetworkCode3Digit = value;
            }
        }

        /// <summary>
        /// Get the Mobile Network Code identifies the
        /// network operator
        /// </summary>
        /// <returns>Mobile Network Code</returns>
        public int MobileNetworkCode2Digit
        {
            get
            {
                return myMobileNetworkCode2Digit;
            }
            internal set
            {
                myMobileNetworkCode2Digit = value;
            }
        }

        /// <summary>
        /// Get the service provider name 
        /// </summary>
        /// <returns>Service provider name</returns>
        public string ServiceProviderName
        {
            get
            {
                return myServiceProviderName;
            }
            set
            {
                myServiceProviderName = value;
            }
        }

        public byte DisplayCondition
        {
            get
            {
                return myDisplayCondition;
            }
            set
            {
                myDisplayCondition = value;
            }
        }

        /// <summary>
        /// The array is stored and returned as the same reference, so changes made by a caller
        /// through it show up here.
        /// </summary>
        public string[] PlmnStrings
        {
            get
            {
                return myPlmnStrings;
            }
            set
            {
                myPlmnStrings = value;
            }
        }

        public MncLengthType MncLength
        {
            get
            {
                return myMncLength;
            }
            set
            {
                myMncLength = value;
            }
        }

        public MncLengthType MncLengthEfad
        {
            get
            {
                return myMncLengthEfad;
            }
            set
            {
                myMncLengthEfad = value;
            }
        }

        public MncLengthType MncLengthOperator
        {
            get
            {
                return myMncLengthOperator;
            }
            set
            {
                myMncLengthOperator = value;
            }
        }

        /// <summary>
        /// SIm card designed for 2G or 3G
        /// </summary>
        /// <returns>SIMTechnology</returns>
        public SIMTechnology SimTechnology
        {
            get
            {
                return simTechnology;
            }
            set
            {
                simTechnology = value;
            }
        }

        /// <summary>
        /// Used in display symbol algorithm
        /// </summary>
        public int PLMNModeBit
        {
            get
            {
                return plmnModeBit;
            }
            set
            {
                plmnModeBit = value;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public DataSubscriberSim() : base()
        {
            // Erase runs from the constructor, so a new instance starts invalid with an empty
            // IMSI, zero codes and unknown lengths rather than with null or default values.
            Erase();
        }

        /// <summary>
        /// Resets the card data to its empty state. Only the fields set here are cleared; the
        /// provider name, display condition, network list and operator MNC length keep their values
        /// across an erase.
        /// </summary>
        internal override void Erase()
        {
            Log.Card("DataSubscriberSim Erase");
            // Cleared first so the object reports invalid while the remaining fields are being
            // reset.
            IsValid = false;
            // Empty rather than null, so callers can read the IMSI without a null check after an
            // erase.
            Imsi = String.Empty;
            MobileCountryCode = 0;
            MobileNetworkCode2Digit = 0;
            MobileNetworkCode3Digit = 0;
            // Both lengths return to Unknown, so a later reader cannot mistake a zero code for a
            // known 2 or 3 digit network code.
            this.MncLength = MncLengthType.Unknown;
            this.MncLengthEfad = MncLengthType.Unknown;
            simTechnology = SIMTechnology.Unknown;
            // The mode bit resets to 1, not 0, so after an erase the display symbol algorithm
            // starts from a set bit.
            plmnModeBit = 1;
        }

        internal override String InfoString()
        {
            return "DataSubscriberSim";
        }
    }
}
