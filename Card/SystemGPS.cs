using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>Main class to exercise GPS related commands</summary>
    public class SystemGPS
    {
        /// <summary>Data from GPS Status command, see GardetixApi.GPSStatusData</summary>
        private GPSStatusData myGPSStatusData;

        /// <summary>Data from GPS Mode command, see GardetixApi.GPSControlData</summary>
        private GPSControlData myGPSControlData;

        /// <summary>Data about the found GPS device, see GardetixApi.GPSDeviceFoundData</summary>
        private GPSDeviceFoundData myGPSDeviceFoundData;

        /// <summary>Agent reading the GPS status</summary>
        private AgentGPSStatus myAgentGPSStatus;

        /// <summary>Agent controlling the GPS mode</summary>
        private AgentGPSControl myAgentGPSControl;

        /// <summary>The calling object</summary>
        private CardCore myCard;

        /// <summary>The GPS provider instance </summary>
        private IGpsDevice myGPSDevice;

        /// <summary>Access the data </summary>
        public GPSControlData GPSControl
        {
            get { return myGPSControlData; }
        }

        /// <summary>Access the data</summary>
        public GPSStatusData GPSReceiverStatus
        {
            get { return myGPSStatusData; }
        }

        /// <summary>Access the data</summary>
        public GPSDeviceFoundData GPSDeviceFound
        {
            get { return myGPSDeviceFoundData; }
        }

        /// <summary>Constructor</summary>
        public SystemGPS(CardCore card, IGpsDevice gpsDevice)
        {
            myCard = card;
            myGPSDevice = gpsDevice;
            myGPSControlData = new GPSControlData();
            myGPSStatusData = new GPSStatusData();
            myGPSDeviceFoundData = new GPSDeviceFoundData();
            // if operation fails, then "Device is not found"
            FindGPSDevice();

        }

        /// <summary><para>Start the system. This must be run for every card type.</para></summary>
        internal void Start()
        {
            // The agents are created only here, so EnableGPS, DisableGPS and the radio handler
            // need Start to have run first.
            myAgentGPSStatus = new AgentGPSStatus(myGPSStatusData);
            myAgentGPSControl = new AgentGPSControl(myGPSControlData);

            // normal startup
            myCard.Startup.Identity.Subscribe(OnDeviceChange);
            // go on when radio goes on
            myCard.Hardware.Radio.Subscribe(OnRadioChange);
            // handle subscription of status changes
            myCard.GPS.GPSReceiverStatus.Subscribe(OnGPSStatus);
        }

        /// <summary>
        /// Enables or disables GPS mode in GPS receiver. 
        /// Standalone or LTO mode.
        /// </summary>
        public bool EnableGPS(GPSMode mode, int fixInterval, bool EnableDebugging)
        {
            // Check if the device is found, and if it is, enable GPS
            if (!myGPSDeviceFoundData.IsFound)
                return false;

            // Check parameters.
            if (fixInterval < 0 || fixInterval > 3600)
                return false;

            if (mode == GPSMode.Standalone)
            {
                myAgentGPSControl.EnableGPS(mode, fixInterval, EnableDebugging);
                return true;
            }
            else if (mode == GPSMode.LTO)
            {
                // Get LTO data
                bool ret = myAgentGPSControl.InitLTOData();
                if (ret == false)
                {
                    return false;
                }
                myAgentGPSControl.EnableGPS(mode, fixInterval, EnableDebugging);

                if (mode == GPSMode.LTO)
                {
                    myAgentGPSControl.GetLTODataList();
                }

                if (ret)
                    return true;
            }
            else if (mode == GPSMode.Disabled)
            {
                // Disable goes through EnableGPS too, but only after the IsFound and interval
                // checks have passed.
                myAgentGPSControl.DisableGPS();
                return true;
            }

            return false;
        }


        /// <summary>
        /// Disables GPS mode in GPS receiver
        /// </summary>
        public void DisableGPS()
        {
            if (myGPSDeviceFoundData.IsFound)
            {
                myAgentGPSControl.DisableGPS();
            }
        }

        /// <summary>
        /// Opens port for further GPS data read. Returns true if success. 
        /// </summary>
        public bool OpenGPSPort()
        {
            if (myGPSDeviceFoundData.IsFound)
            {
                bool b = myGPSDevice.OpenNmeaPort();
                return b;
            }
            return false;
        }

        /// <summary>
        /// Closes port for further GPS data read.
        /// </summary>
        public void CloseGPSPort()
        {
            // Closing is skipped when the port is not open, so this can be called more than once,
            // including on card removal.
            if (myGPSDeviceFoundData.IsFound && myGPSDevice.IsPortOpen())
            {
                myGPSDevice.CloseNmeaPort();
            }
        }

        /// <summary>
        /// Reads a NMEA sentence from the gps device.
        /// </summary>
        /// <returns>A NMEA sentence as string.</returns>
        public string ReadNMEASentence()
        {
            // First check that we have opened port
            if (myGPSDevice != null && myGPSDevice.IsPortOpen())
            {
                return myGPSDevice.ReadNmeaPort();
            }
            else
            {
                Log.Card("Cannot read NMEA data - GPS port closed");
            }
            return string.Empty;
        }


        /// <summary>Look for the GPS device and record its port</summary>
        private bool FindGPSDevice()
        {
            // A device that has been found is kept until Erase. Later calls do not search again.
            if (myGPSDeviceFoundData.IsFound)
            {
                return true;
            }
            if (myGPSDevice == null)
            {
                myGPSDeviceFoundData.Erase();
                return false;
            }

            int getPort = myGPSDevice.FindGpsDevice();
            // Only a positive port number counts as found. Zero or a negative value clears the
            // found data.
            if (getPort > 0)
            {
                myGPSDeviceFoundData.GPSComPortNumber = getPort;
                myGPSDeviceFoundData.IsFound = getPort > 0;
                return true;
            }

            myGPSDeviceFoundData.Erase();
            return false;
        }

        /// <summary>Device detection / undetection</summary>
        private void OnDeviceChange(object sender, EventArgs e)
        {
            // When the card is removed, all GPS data is erased and every listener is told without
            // data (false), so the UI can clear itself.
            if (myCard.Startup.Identity.Type == CardType.None)
            {
                // no card: close the port and clear the GPS data
                CloseGPSPort();
                myGPSControlData.Erase();
                myGPSStatusData.Erase();
                myGPSDeviceFoundData.Erase();
                myGPSDeviceFoundData.Notify(false);
                myGPSControlData.Notify(false);
                myGPSStatusData.Notify(false);
                return;
            }
            else
            {
                if (myGPSDeviceFoundData.IsFound == false)
                {
                    FindGPSDevice();
                }
                if (myGPSDeviceFoundData.IsFound)
                {
                    myGPSDeviceFoundData.Notify(true);
                    return;
                }
            }
            // This is reached only when no device was found, and it still notifies, so listeners
            // see the lack of a device.
            myGPSDeviceFoundData.Notify(true);
        }

        /// <summary>
        /// Start when the radio is on</summary>
        private void OnRadioChange(object sender, EventArgs e)
        {
            // GPS is turned off while the radio is going down.
            if (myCard.Hardware.Radio.IsTurningOff)
            {
                DisableGPS();
            }
            else if (myCard.Hardware.Radio.IsOn)
            {

                if (myGPSDeviceFoundData.IsFound == false && FindGPSDevice())
                {
                    myGPSDeviceFoundData.Notify(true);
                }
                if (myGPSDeviceFoundData.IsFound)
                {
                    myAgentGPSStatus.Start();
                    // The unsolicited *E2GPSSTAT: alert is added each time the radio comes on with
                    // a device present.
                    myCard.Agency.AddAlert(new Alert("*E2GPSSTAT:", myAgentGPSStatus.GPSUnsolicitedStatReceiverParser));
                    myAgentGPSControl.Start();
                }
            }
        }

        /// <summary>Query the mode when status and mode disagree</summary>
        private void OnGPSStatus(object sender, EventArgs e)
        {
            // A status of On while the mode is Disable, or the reverse, triggers a fresh mode
            // query so the two stay in step.
            if (myGPSStatusData.GPSReceiverOn
                && myGPSControlData.Mode == GPSMode.Disabled)
            {
                myAgentGPSControl.QueryMode();
            }
            else if (!myGPSStatusData.GPSReceiverOn
                && myGPSControlData.Mode != GPSMode.Disabled)
            {
                myAgentGPSControl.QueryMode();
            }
        }
    }
}
