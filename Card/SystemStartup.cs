using System;
using System.IO.Ports;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Tracks card arrival, removal and identity. It registers the alert parsers and the init agent
    /// each time a card arrives.
    /// </summary>
    public class SystemStartup
    {
        #region  ---   Variables   -------------------------------------------
        private CardCore myCard;
        private bool myIsResuming;
        private bool myCardRestarted;

        private CommunicatingData myCommunicatingData;
        private InsertedData myInsertedData;
        private IdentityData myIdentityData;
        private CardFoundData myCardFoundData;

        private AgentInit myAgentInit;

        #endregion  ---   Variables   -------------------------------------------

        #region  ---   Public properties   -------------------------------------------

        /// <summary>Resuming status</summary>
        public bool IsResuming
        {
            get { return myIsResuming; }
            set { myIsResuming = value; }
        }

        /// <summary>Card restarted status</summary>
        public bool CardRestarted
        {
            get { return myCardRestarted; }
            set { myCardRestarted = value; }
        }

        /// <summary>Card ready status</summary>
        public CommunicatingData CommunicatingData
        {
            get { return myCommunicatingData; }
            set { myCommunicatingData = value; }
        }

        /// <summary>Card ready status</summary>
        public CommunicatingData Communicating
        {
            get { return myCommunicatingData; }
        }

        /// <summary>Inserted status</summary>
        public InsertedData Inserted
        {
            get { return myInsertedData; }
        }

        /// <summary>CardFound status</summary>
        public CardFoundData CardFound
        {
            get { return myCardFoundData; }
        }

        /// <summary>Identity data</summary>
        public IdentityData Identity
        {
            get { return myIdentityData; }
        }

        #endregion  ---   Public properties   -------------------------------------------

        #region  ---   Internal properties   -------------------------------------------

        internal AgentInit AgentInit
        {
            get { return myAgentInit; }
        }

        #endregion  ---   Internal properties   -------------------------------------------

        /// <summary>
        /// Lets removal send a CardFound=false notification once per insert. It is set again on
        /// each new arrival.
        /// </summary>
        bool blnFlagInsertNotify = true;
        #region  ---   Internal methods   -------------------------------------------

        internal SystemStartup(CardCore card)
        {
            Log.Card("SystemStartup constructor");

            myCard = card;

            myCommunicatingData = new CommunicatingData();
            myInsertedData = new InsertedData();
            myIdentityData = new IdentityData();
            myCardFoundData = new CardFoundData();
            IsResuming = false;
            CardRestarted = false;
        }

        /// <summary>
        /// The init agent needs the radio object, so Hardware must be constructed before this runs.
        /// </summary>
        internal void Start(bool useUcs2)
        {
            Log.Card("SystemStartup Start");

            myCard.CmdCenter.State.Subscribe(OnCmdCenterStateChange);
            myCard.CmdCenter.CmdDeviceFound.Subscribe(OnCmdDeviceFound);

            myAgentInit = new AgentInit(myCommunicatingData, useUcs2, myCard.Hardware.Radio);
        }

        /// <summary>
        /// In some cards (e.g., Dell 5530) there's an 
        /// unsolicited *MRDY 1 message in raw data coming from the card.This message confuses the naReadPort
        /// function making it parse *MRDY as a CME ERROR causing a "CME ERROR: Unknown code" message to be
        /// displayed a long with the IME. So a parser is put in to ignore this message.
        /// </summary>
        private bool CardReadyParser(string response)
        {
            Log.Card("SystemStartup CardReadyParser ignoring *MRDY");
            // Returning true consumes the *MRDY line so no other parser treats it as an error.
            return true;
        }

        /// <summary>The central interface to card Arrival and Removal Notifications</summary>
        /// <param name="sender">Object sending the notification</param>
        /// <param name="e">Event competeable with EventHandler</param>
        private void OnCmdCenterStateChange(object sender, EventArgs e)
        {
            //Handle Arrivals
            if (myCard.CmdCenter.State.State == CmdCenterState.Active)
            {
                Log.Card("SystemStartup CardCore Insertion Detected");
                // The guard keeps alerts and the init agent from registering twice when Active is
                // reported again for a card already seen.
                if (myInsertedData.IsInserted == false)
                {
                    myInsertedData.IsInserted = true;
                    myInsertedData.Notify();

                    // Register parser that ignores *MRDY.
                    myCard.Agency.AddAlert(new Alert("*MRDY", CardReadyParser));

                    // Register to recieve +CRING message.
                    myCard.Agency.AddAlert(new Alert("+CRING:",
                        myCard.Phonebook.OnCringReceived));

                    // Register to receive +CLIP message.
                    myCard.Agency.AddAlert(new Alert("+CLIP:",
                       myCard.Phonebook.OnClipReceived));

                    // Register to receive *E2CFUN message.
                    myCard.Agency.AddAlert(new Alert("*E2CFUN:",
                        myCard.Hardware.OnE2CfunReceived));

                    myAgentInit.Register();
                    blnFlagInsertNotify = true;
                    // Identification comes last, so OnCardChange subscribers see Inserted=true and
                    // the alerts are in place when Identity notifies.
                    IdentifyCard();
                }
            }
            //Handle Removals
            else if (myCard.CmdCenter.State.State == CmdCenterState.Search)
            {
                Log.Card("SystemStartup CardCore Removal Detected ");
                // Data is cleared in the order communicating, identity, inserted, and each
                // notifies. OnCardChange, which follows identity, then sees the card as still
                // inserted until the inserted data is erased.
                myCommunicatingData.Erase();
                myCommunicatingData.Notify();

                myIdentityData.Erase();
                myIdentityData.Notify();

                myInsertedData.Erase();
                myInsertedData.Notify();
                // Without the flag, each repeated Search state would send another not-found
                // notification.
                if (blnFlagInsertNotify)
                {
                    myCard.CmdCenter.CmdDeviceFound.IsDeviceFound = false;
                    myCardFoundData.IsFound = false;
                    myCardFoundData.IsValid = true;
                    blnFlagInsertNotify = false;

                    myCardFoundData.Notify();
                }
            }
        }

        /// <summary>Sets the character set used when communicating with the card.</summary>
        public void SetCharacterSet(bool IsUCS2)
        {
            Log.Card("Set Character Format UCS2 = " + IsUCS2.ToString());
            // The agent is created and dropped at once. Its constructor is the only thing that
            // acts here.
            AgentPowerState powerStateAgent = new AgentPowerState(IsUCS2);
        }

        private void OnCmdDeviceFound(object sender, EventArgs e)
        {
            myCardFoundData.IsFound = true;
            myCardFoundData.IsValid = true;
            myCardFoundData.Notify();
        }

        /// <summary>
        /// The type is found by substring matching on the device friendly name. A name matching no
        /// pattern becomes Broadcom type with GC95 model.
        /// </summary>
        private void IdentifyCard()
        {
            string friendlyName = myCard.CmdCenter.DeviceFriendlyName;
            myIdentityData.FriendlyName = friendlyName;
            // friendlyName must not be null, or Contains throws.
            if ((friendlyName.Contains("GC99")) ||
                (friendlyName.Contains("GC95")))
            {
                Log.Card("SystemStartup found Agere Hardware!");
                myIdentityData.Type = CardType.Agere;
            }
            else if ((friendlyName.Contains("Ericsson Mobile Platform")) ||
                     (friendlyName.Contains("F3507g")) ||
                     (friendlyName.Contains("Dell Wireless 5530")))
            {
                Log.Card("SystemStartup found Emp Hardware!");
                myIdentityData.Type = CardType.Ericsson;
            }
            else if ((friendlyName.Contains("PC300")) ||
                     (friendlyName.Contains("MD300")) ||
                     (friendlyName.Contains("EC400"))||
                     (friendlyName.Contains("EC400g")) ||
                     (friendlyName.Contains("MD400")) ||
                     (friendlyName.Contains("MD400g")))
            {
                Log.Card("SystemStartup found Emp Hardware!");
                myIdentityData.Type = CardType.Ericsson;
            }
            else
            {
                Log.Card("SystemStartup found Broadcom Hardware!");
                myIdentityData.Type = CardType.Broadcom;
            }

            if (friendlyName.Contains("GC99"))
            {
                myIdentityData.Model = CardModel.GC99;
            }
            else if (friendlyName.Contains("GC95"))
            {
                myIdentityData.Model = CardModel.GC95;
            }
            else if (friendlyName.Contains("Ericsson Mobile Platform"))
            {
                myIdentityData.Model = CardModel.EricssonMobilePlatform;
            }
            else if (friendlyName.Contains("F3507g"))
            {
                myIdentityData.Model = CardModel.F3507g;
            }
            else if (friendlyName.Contains("Dell Wireless 5530"))
            {
                myIdentityData.Model = CardModel.DellWireless5530;
            }
            else if (friendlyName.Contains("PC300"))
            {
                myIdentityData.Model = CardModel.PC300;
            }
            else if (friendlyName.Contains("MD300"))
            {
                myIdentityData.Model = CardModel.MD300;
            }
            else if (friendlyName.Contains("EC400g"))
            {
                myIdentityData.Model = CardModel.EC400g;
            }
            else if (friendlyName.Contains("EC400"))
            {
                myIdentityData.Model = CardModel.EC400;
            }
            else if (friendlyName.Contains("MD400g"))
            {
                myIdentityData.Model = CardModel.MD400g;
            }
            else if (friendlyName.Contains("MD400"))
            {
                myIdentityData.Model = CardModel.MD400;
            }
            else
            {
                // This fallback also covers names that produced the Broadcom type above.
                myIdentityData.Model = CardModel.GC95;
            }
            myIdentityData.Notify();
        }

        /// <summary>
        /// Typically 2845 only sends this at power on/off.
        /// On Resume 2845 will most likely not send any signal
        /// So we can not relay on any card signal that we can use.
        /// on the contrary if the phone is a lifeless object with no life signal
        /// then it must be in dead sleep.
        /// Ditto for 2855.
        /// 
        /// On 2845 we also need to power off/on the card.
        /// whence we should also force inserted to false and cause
        /// the arrival interface to be started again and then run thru the
        /// arrival procedure again.
        /// </summary>
        /// <param name="IsUCS2">Use the UCS2 character set</param>
        public void OnSystemResume(bool IsUCS2)
        {
            myCard.Startup.SetCharacterSet(IsUCS2);
            // -1 marks the last unsolicited registration value as unknown, so the next report
            // after resume is not compared with stale data.
            myCard.Network.Service.unsolCREGvalue = -1;
            myCard.IsSuspending = false;
            IsResuming = true;
            CardRestarted = false;
        }
        #endregion  ---   Internal methods   -------------------------------------------

    }
}
