/*
 * Holds one set of GPRS connection settings: APN, credentials, DNS and IP options, compression
 * flags, radio mode, an authentication-protocol mask, and the mobile country code with the list of
 * network codes it applies to. Each property reads and writes its backing field directly, with no
 * checks. The parameterless constructor fills every string with an empty string and sets the
 * defaults; the internal copy constructor builds an independent duplicate. The class is marked
 * Serializable, so its field values, the password included, are part of any serialized copy.
 */
using System;
using System.Security.Cryptography;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Connection profile. Store GPRS connecting properties.
    /// </summary>
    [Serializable]
    public class ConnectionProfile
    {
        /// <summary>
        /// Set when the profile was created by the user rather than supplied; it is carried over by
        /// the copy constructor.
        /// </summary>
        private bool myUserDefined;
        private string myName;
        private string myApn;
        private string myUsername;
        private string myPassword;
        private string myDnsAddress;
        private string myAlternateDnsAddress;
        private bool myAutoLoad;
        private int myMcc;
        private Boolean myThreeDigitMnc;
        /// <summary>
        /// Network codes this profile matches, alongside myMcc; the constructors never leave it
        /// null.
        /// </summary>
        private int[] myMncList;
        private bool savePassword;
        private string myIpAddress;
        private string myPreferredConnectionSpeed;
        private bool myObtainDnsAutomatically;
        private bool myObtainIpAddressAutomatically;
        private bool myEnableHeaderCompression;
        private bool myEnableDataCompression;
        private ConnectionMode myRadioConnectionMode;
        /// <summary>
        /// Bit mask of GprsAuthenticationProtocol flags stored as a plain int.
        /// </summary>
        private int authenticationProtocols;

        public int MobileCountryCode {
            get { return myMcc; }
            set { myMcc = value; }
        }

        public Boolean ThreeDigitMnc {
            get { return myThreeDigitMnc; }
            set { myThreeDigitMnc = value; }
        }

        /// <summary>
        /// The getter hands out the stored array itself, so changing its elements changes this
        /// profile; only the copy constructor makes a separate array.
        /// </summary>
        public int[] MobileNetworkCodes {
            get { return myMncList; }
            set { myMncList = value; }
        }

        
        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public string Apn
        {
            get { return myApn; }
            set { myApn = value; }
        }

        public string UserName
        {
            get { return myUsername; }
            set { myUsername = value; }
        }

        public string Password
        {
            get { return myPassword; }
            set { myPassword = value; }
        }

        public bool UserDefined
        {
            get { return myUserDefined; }
            set { myUserDefined = value; }
        }


        public string DnsAddress
        {
            get { return myDnsAddress; }
            set { myDnsAddress = value; }
        }


        public string AlternateDnsAddress
        {
            get { return myAlternateDnsAddress; }
            set { myAlternateDnsAddress = value; }
        }

        /// <summary>
        /// Connect automatically when MCC and MNC is detected, without prompting
        /// user if to connect or not.
        /// </summary>
        public bool AutoLoad
        {
            get { return myAutoLoad; }
            set { myAutoLoad = value; }
        }

        public bool SavePassword
        {
            get { return savePassword; }
            set { savePassword = value; }
        }

        public string IpAddress
        {
            get { return myIpAddress; }
            set { myIpAddress = value; }
        }

        public string PreferredConnectionSpeed
        {
            get { return myPreferredConnectionSpeed; }
            set { myPreferredConnectionSpeed = value; }
        }

        public bool ObtainDnsAutomatically
        {
            get { return myObtainDnsAutomatically; }
            set { myObtainDnsAutomatically = value; }
        }

        public bool ObtainIpAddressAutomatically
        {
            get { return myObtainIpAddressAutomatically; }
            set { myObtainIpAddressAutomatically = value; }
        }

        public bool EnableHeaderCompression
        {
            get { return myEnableHeaderCompression; }
            set { myEnableHeaderCompression = value; }
        }

        public bool EnableDataCompression
        {
            get { return myEnableDataCompression; }
            set { myEnableDataCompression = value; }
        }

        public ConnectionMode RadioConnectionMode
        {
            get { return myRadioConnectionMode; }
            set { myRadioConnectionMode = value; }
        }

        /// <summary>
        /// Callers combine GprsAuthenticationProtocol values with a bitwise OR and cast the result
        /// to int, as the parameterless constructor does.
        /// </summary>
        public int AuthenticationProtocols {
            get { return authenticationProtocols; }
            set { authenticationProtocols = value; }
        }

        
        /// <summary>
        /// Creates an empty connection profile with default settings.
        /// </summary>
        public ConnectionProfile()
        {
            myName = string.Empty;
            myUsername = string.Empty;
            myPassword = string.Empty;
            myApn = string.Empty;
            myDnsAddress = string.Empty;
            myAlternateDnsAddress = string.Empty;
            // A one-element array holds a single 0, so a fresh profile has one network code rather
            // than none or null.
            myMncList = new int[1];
            // Password saving starts switched on for new profiles.
            savePassword = true;

            IpAddress = string.Empty;
            PreferredConnectionSpeed = string.Empty;
            ObtainDnsAutomatically = true;
            ObtainIpAddressAutomatically = true;
            EnableHeaderCompression = false;
            EnableDataCompression = false;
            RadioConnectionMode = ConnectionMode.None;
            myIpAddress = string.Empty;
            myPreferredConnectionSpeed = string.Empty;
            myObtainDnsAutomatically = true;
            myObtainIpAddressAutomatically = true;
            myEnableHeaderCompression = false;
            myEnableDataCompression = false;
            myRadioConnectionMode = ConnectionMode.None;

            // PAP, SPAP and CHAP are all allowed by default; the three flags are ORed into one
            // mask before the cast to int.
            authenticationProtocols = (int)( GprsAuthenticationProtocol.Pap | GprsAuthenticationProtocol.Spap | GprsAuthenticationProtocol.Chap);

        }

        /// <summary>
        /// Copy constructor; the network code list gets its own array so changing the copy does not
        /// change the source, and ThreeDigitMnc is copied with the other settings.
        /// </summary>
        internal ConnectionProfile(ConnectionProfile profile)
        {
            // Strings are immutable, so sharing the source's string references is enough; only the
            // array below needs its own copy.
            myMcc = profile.MobileCountryCode;
            myThreeDigitMnc = profile.ThreeDigitMnc;
            myName = profile.Name;
            myUsername = profile.UserName;
            myPassword = profile.Password;
            myApn = profile.Apn;
            myDnsAddress = profile.DnsAddress;
            myAutoLoad = profile.AutoLoad;

            myUserDefined = profile.UserDefined;

            myDnsAddress = profile.DnsAddress;
            myAlternateDnsAddress = profile.AlternateDnsAddress;
            savePassword = profile.SavePassword;
            IpAddress = profile.IpAddress;
            PreferredConnectionSpeed = profile.PreferredConnectionSpeed;
            ObtainDnsAutomatically = profile.ObtainDnsAutomatically;
            ObtainIpAddressAutomatically = profile.ObtainIpAddressAutomatically;
            EnableHeaderCompression = profile.EnableHeaderCompression;
            EnableDataCompression = profile.EnableDataCompression;
            RadioConnectionMode = profile.RadioConnectionMode;
            AuthenticationProtocols = profile.AuthenticationProtocols;
            
            // A null source list becomes the same one-element array the parameterless constructor
            // uses, so the copy never holds null; a source list {1, 5} becomes a new two-element
            // array {1, 5}.
            if (profile.MobileNetworkCodes != null)
            {
                myMncList = new int[profile.MobileNetworkCodes.Length];
                for (int index = 0; index < myMncList.Length; index++)
                {
                    myMncList[index] = profile.MobileNetworkCodes[index];
                }
            }
            else
            {
                myMncList = new int[1];
            }
        }
    }
}
