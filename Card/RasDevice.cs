using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Brand and Model (name in ui) pair
    /// </summary>
    public struct AdapterInfo
    {
        /// <summary>
        /// Family or brand name shown in the UI.
        /// </summary>
        public string branding;
        /// <summary>
        /// Device name as the modem reports it; several names may share one branding.
        /// </summary>
        public string brandModel;
        public AdapterInfo(string b, string bm)
        {
            branding = b; brandModel = bm;
        }
    }
    /// <summary>
    /// Windows RAS device.
    /// A device (normally a modem) used through Windows RAS API
    /// </summary>
    public class RasDevice
    {
        private string myType;
        private string myName;
        private string myFriendlyName;
        //GF2 module bug fix. device name is chenged on 826HS is changed 
        //try to unify devicename by changing comparestrings with following devicename list

        #region [ EMPadvanced ]
        // for T280 and 911
        public static List<AdapterInfo> AdapterInfoList = new List<AdapterInfo>()
        {
            new AdapterInfo("Unknown","Unknown"),
            new AdapterInfo("DATA CARD 2","XE1003mt_AcerMobileData"),
            new AdapterInfo("DATA CARD 2","spirit"),
            new AdapterInfo("EM770","XE1003mt - Ericsson HS 3G Mobile Broadband"),
            new AdapterInfo("EM770","XE1003mt_Ericsson HS 3G Mobile Broadband"),
            new AdapterInfo("EM770","em770 E4556 (3G) Mobile Broadband"),
            new AdapterInfo("EM770","em770 3G Data Device (High speed)"),
            new AdapterInfo("Xperia X10 mini HSUPA","Sony Ericsson AK-TD910a E45xx Dial-up"),
            new AdapterInfo("Xperia X10 mini HSUPA","Sony Ericsson AK-TD910a E4556 (3G) Mobile Broadband"),
            new AdapterInfo("Xperia X10 mini HSUPA","Sony Ericsson AK-TD910a E4556 (3G) Mobile Broadband (Modem)"),
            new AdapterInfo("F3507g Mobile Broadband Module","F3507 Mobile Broadband Module"),
            new AdapterInfo("BSM","Qualcomm HSDPA Wireless Modem"),
            new AdapterInfo("Ericsson F3507 Mobile Broadband Module","Ericsson F3507 Mobile Broadband Module (Modem)"),
            new AdapterInfo("AC770","USB Modem"),
            new AdapterInfo("Qualcomm MBM","Mobile Broadband Module"),
            new AdapterInfo("Generic Modem Driver","Qualcomm HSDPA Wireless Modem"),
            new AdapterInfo("Dell Integrated Broadband","DW5551 Mobile Broadband Module"),
            new AdapterInfo("Ericsson Data Card Sony Ericsson edition Hight speed(Span)","RD2000 USB Modem"),
            new AdapterInfo("RD2000","RD2000 USB Modem"),
            new AdapterInfo("STC USB","XE1001-II"),
            new AdapterInfo("Yys022b v1.2","CDMA 1xEVDO USB Modem"),
            new AdapterInfo("Id - 088YGREEN","chinasuperlink mobile broadband module"),
            new AdapterInfo("Sweex Mobile Wi-Fi (C180)","Mobile Wi-Fi Module"),
            new AdapterInfo("Net4Mobility modem router for the Zyxel PLA460","PLA400 USB-LTE modem"),
            new AdapterInfo("DeLL HSPA","DW5600 Mobile Broadband Module"),
            new AdapterInfo("DeLL EVDO","DW5600e-2 Mobile Broadband Module"),
            new AdapterInfo("YHG TECH CO.,LTD. Wireless Modem","Mobile Broadband Module - YHGMBBM")
        };

        /// <summary>
        /// Responses that mark a device as belonging to this list; the comments name which device
        /// each comes from.
        /// </summary>
        public static List<string> E2CfunList = new List<string>
        {
            "2",       // response from XE1003       
            "9034258", // response from AC779
            "10005725" // response from em770       
        };

        /// <summary>
        /// list of names to be found from enumerated devices that belong to Gcxx family.
        /// name compared with 'contains'. strings order is important if there is many strings
        /// that contains each others.
        /// </summary>
        public static List<string> GcxxDeviceList = new List<string>()
        {
            "G3100",
            "V710"
        };

        /// <summary>
        /// list of names to be found from enumerated devices that belong to EMP family.
        /// name compared with 'contains'. strings order is not important unless there is many strings
        /// that contain each others.
        /// </summary>
        public static List<string> EricssonDeviceControlList = new List<string>()
        {
            "Mobile Broadband Module",
            "P2076 EMP S-Device",
            "em770N",
            "F3607gw",
        };

        public static List<string> EricssonDeviceManagementList = new List<string>()
        {
            "Ericsson Serial S-Device",
            "Dell Wireless 5530 SmartMobile Device",
            "E4556 (3G) S-Device",
            "DW5544 Mobile Broadband Module",
            "DW5551 Mobile Broadband Module",
            "em770N-Device",
            "XE1003 Novatel Device",
            "F3507 Mobile Broadband Module",
            "F3507g Mobile Broadband Module",
            "E4556 Network setup",  // AK-TD 910
            "ST DM",
            "STC Management",
            "XE1001-II Management",
            "chinasuperlink mobile broadband management",
            "PLA400 USB-LTE Modem S-device",
            "F3607gw Mobile Broadband Module S-Device"
        };

        //look also the AgentIdentification DevInfo possible response vendor can check 
        public static List<string> EricssonDeviceDataList = new List<string>()
        {
            "Bearer Channel",
            "DW5544 Mobile Broadband",
            "DW5551 Mobile Broadband",
            "Dell Wireless 5530 Mobile Broadband",
            "Ericsson HS 3G Mobile Broadband",
            "F3507 Mobile Broadband",
            "F3507g Mobile Broadband",
            "E4556 (3G) Mobile Broadband",
	        "SONY ERICSSON MOBILE COMMUNICATIONS AB AK-TD910a",
            "Sony Ericsson AK-TD910a E45xx",
            "Sony Ericsson AK-TD910a E4556 (3G) Mobile Broadband",
            "QD2000 Broadband",
            "RD2000 Broadband",
            "XE1001-II Broadband",
            "Yys022b v1.2",
            "chinasuperlink mobile broadband module - YHGSD",
            "Mobile Wi-Fi Module",
            "3G netbook (Mobile Broadband Module)",
            "PLA400 USB-LTE Modem",
            "DW5600 Mobile Broadband Module",
            "DW5600e-2 Mobile Broadband Module",
            "YHG TECH CO.,LTD. Wireless Modem",
            "Mobile Broadband Module (YHG mm09)",
            "Mobile Broadband Module - V711a",
            "F3607gw Mobile Broadband Module"
        };
        #endregion

        #region ctor
        /// <summary>
        /// Values are stored as given, with no null or empty check.
        /// </summary>
        public RasDevice(string type, string name, string friendlyName)
        {
            myType = type;
            myName = name;
            myFriendlyName = friendlyName;
        }
        #endregion

        #region propertees
        public string Type
        {
            get { return myType; }
            set { myType = value; }
        }
        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }
        public string FriendlyName
        {
            get { return myFriendlyName; }
            set { myFriendlyName = value; }
        }
        #endregion
        #region new device search
        /// <summary>
        /// returns GCXX (G3100/V710) device if found or string.empty if not
        /// this will be checked from enumerated devices by using name list
        /// GcxxDeviceList.
        /// </summary>
        /// <returns></returns>
        public static string GcxxDeviceInList(IRas ras)
        {
            RasDevice[] list = ras.GetDeviceList();
            foreach (RasDevice device in list)
            {
                // Only names containing "Sony Ericsson" are checked; GcxxDeviceList is then tried
                // in order and the first match wins.
                if (!string.IsNullOrEmpty(device.Name) &&
                     device.Name.Contains("Sony Ericsson"))
                {
                    foreach (string name in GcxxDeviceList)
                    {
                        if (device.Name.Contains(name))
                        {
                            Log.Card("Found Gcxx Device: " + device.Name);
                            return device.Name;
                        }
                    }
                }
            }
            // An empty string means no match; callers test for it instead of null.
            return string.Empty;
        }

        /// <summary>
        /// Returns the name of the first device, in RAS list order, that has a vendor marker and
        /// contains any name from the list; if none matches, it returns an empty string.
        /// </summary>
        private static string McciDeviceInList(IRas ras, List<string> deviceNameList)
        {
            RasDevice[] list = ras.GetDeviceList();
            foreach (RasDevice device in list)
            {
                if (!string.IsNullOrEmpty(device.Name))
                {
                    // A device must first name one of these vendors; a listed model name without
                    // one is not accepted.
                    if (device.Name.Contains("Ericsson") ||
                        device.Name.Contains("Dell Wireless 5530") ||
                        device.Name.Contains("Toshiba F3507g"))
                    {
                        // Matching uses Contains, so a short entry such as "Mobile Broadband
                        // Module" also matches longer names; list order decides which name is
                        // found.
                        foreach (string name in deviceNameList)
                        {
                            if (device.Name.Contains(name))
                            {
                                Log.Card("Found EMP Device: " + device.Name);
                                return device.Name;
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Searches MCCI management device. GF2 EMP device. This device object points into control device
        /// </summary>
        public static RasDevice FindManagementDevice(IRas ras)
        {
            // Left fully to the IRas implementation; the name lists are not used here.
            return ras.GetManagementDevice();
        }
        /// <summary>
        /// Searches MCCI control modem (that is also management device) GF2 EMP device.
        /// </summary>
        public static string FindMcciControlModem(IRas ras)
        {
            return (McciDeviceInList(ras, EricssonDeviceManagementList));
        }
        /// <summary>
        /// Searches MCCI control device
        /// </summary>
        /// <returns></returns>
        public static string McciControlDeviceInList(IRas ras)
        {
            return (McciDeviceInList(ras, EricssonDeviceControlList));
        }
        /// <summary>
        /// Searches MCCI data device
        /// </summary>
        /// <returns></returns>
        public static string McciDataDeviceInList(IRas ras)
        {
            return (McciDeviceInList(ras, EricssonDeviceDataList));
        }
        #endregion
    }
}
