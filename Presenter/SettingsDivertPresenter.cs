/*
 * Presents the call-forwarding settings page. For each of six categories (voice always, when busy,
 * no reply, not reachable, fax always, data always) it holds an enabled flag, a number and an
 * international flag that the view reads and writes. Start creates the view, seeds the
 * voice-always values from the network service and subscribes to its events, and results reported
 * by the card arrive in OnDivertCall, which reloads all fields and shows a status line. Apply and
 * OK validate the enabled numbers, then SaveSettings turns every category into an AT+CCFC command
 * string and passes these, together with the numbers, to Network.SetCallForward. Retrieve sends
 * query commands through GetCallForward, and mySetPageDirty keeps the page from being marked dirty
 * while card results are copied in.
 */
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// SettingsDivert Presenter
    /// </summary>
    public class SettingsDivertPresenter : SettingsSubPresenter, ISettingsDivertPresenter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="presenter">Owning Presenter</param>
        public SettingsDivertPresenter(SettingsPresenter presenter)
        {
            // The owning SettingsPresenter supplies PresenterCore, the card services and the
            // page-dirty flag used throughout this class.
            this.myPresenter = presenter;
        }

        public bool IsVoiceAlwaysChecked
        {
            get { return myIsVoiceAlwaysChecked; }
            set { this.myIsVoiceAlwaysChecked = value; }
        }

        public bool IsVoiceWhenBusyChecked
        {
            get { return myIsVoiceWhenBusyChecked; }
            set { this.myIsVoiceWhenBusyChecked = value; }
        }

        public bool IsVoiceNoReplyChecked
        {
            get { return myIsVoiceNoReplyChecked; }
            set { this.myIsVoiceNoReplyChecked = value; }
        }

        public bool IsVoiceNotReachableChecked
        {
            get { return myIsVoiceNotReachableChecked; }
            set { this.myIsVoiceNotReachableChecked = value; }
        }

        public bool IsFaxAlwaysChecked
        {
            get { return myIsFaxAlwaysChecked; }
            set { this.myIsFaxAlwaysChecked = value; }
        }

        public bool IsDataAlwaysChecked
        {
            get { return myIsDataAlwaysChecked; }
            set { this.myIsDataAlwaysChecked = value; }
        }

        public bool IsVoiceIntlAlwaysChecked
        {
            get { return myIsVoiceIntlAlwaysChecked; }
            set { this.myIsVoiceIntlAlwaysChecked = value; }
        }

        public bool IsVoiceIntlWhenBusyChecked
        {
            get { return myIsVoiceIntlWhenBusyChecked; }
            set { this.myIsVoiceIntlWhenBusyChecked = value; }
        }

        public bool IsVoiceIntlNoReplyChecked
        {
            get { return myIsVoiceIntlNoReplyChecked; }
            set { this.myIsVoiceIntlNoReplyChecked = value; }
        }

        public bool IsVoiceIntlNotReachableChecked
        {
            get { return myIsVoiceIntlNotReachableChecked; }
            set { this.myIsVoiceIntlNotReachableChecked = value; }
        }

        public bool IsFaxIntlAlwaysChecked
        {
            get { return myIsFaxIntlAlwaysChecked; }
            set { this.myIsFaxIntlAlwaysChecked = value; }
        }

        public bool IsDataIntlAlwaysChecked
        {
            get { return myIsDataIntlAlwaysChecked; }
            set { this.myIsDataIntlAlwaysChecked = value; }
        }

        /// <summary>
        /// OnDivertCall sets this true only while the view synchronizes after card results and sets
        /// it false again straight after.
        /// </summary>
        public bool SuppressIntlChkBoxEvent
        {
            get { return mySuppressIntlChkBoxEvent; }
            set { mySuppressIntlChkBoxEvent = value; }
        }

        /// <summary>
        /// Read live from the network service on every access, not cached.
        /// </summary>
        public bool IsRadioRegistered
        {
            get
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.IsRegistered;
            }
        }

        public bool ShowCtrls
        {
            get { return myShowCtrls; }
            set { myShowCtrls = value; }
        }

        public string CallForwardNumberVoiceAlways
        {
            get { return myCallForwardNumberVoiceAlways; }
            set { myCallForwardNumberVoiceAlways = value; }
        }
        public string CallForwardNumberVoiceWhenBusy
        {
            get { return myCallForwardNumberVoiceWhenBusy; }
            set { myCallForwardNumberVoiceWhenBusy = value; }
        }
        public string CallForwardNumberVoiceNoReply
        {
            get { return myCallForwardNumberVoiceNoReply; }
            set { myCallForwardNumberVoiceNoReply = value; }
        }
        public string CallForwardNumberVoiceNotReachable
        {
            get { return myCallForwardNumberVoiceNotReachable; }
            set { myCallForwardNumberVoiceNotReachable = value; }
        }
        public string CallForwardNumberFaxAlways
        {
            get { return myCallForwardNumberFaxAlways; }
            set { myCallForwardNumberFaxAlways = value; }
        }
        public string CallForwardNumberDataAlways
        {
            get { return myCallForwardNumberDataAlways; }
            set { myCallForwardNumberDataAlways = value; }
        }

        /// <summary>
        /// Start Subpresenter and create view
        /// </summary>
        public override void Start()
        {
            // The view is created once and reused until Stop clears it.
            if (this.myView == null)
            {
                this.myView = this.myPresenter.PresenterCore.ViewCore.SettingsDivertView(this);
            }

            // Only voice-always is seeded here; the other categories keep their current field
            // values until OnDivertCall fills them. A null or empty number leaves the
            // international flag as it was.
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceAlways == "" ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceAlways == null)
            {
                this.myIsVoiceAlwaysChecked = false;
                this.myCallForwardNumberVoiceAlways = "";
            }
            else
            {
                this.myIsVoiceAlwaysChecked = true;

                this.myCallForwardNumberVoiceAlways = myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceAlways;
                // A stored number beginning with +011 or 011 marks the category international,
                // which is the same rule OnDivertCall applies.
                this.myIsVoiceIntlAlwaysChecked = this.myCallForwardNumberVoiceAlways.StartsWith("+011") ||
                    this.myCallForwardNumberVoiceAlways.StartsWith("011");
            }

            // Each Start adds the three handlers again. Every handler checks myView for null, so
            // they leave the view alone while the page is stopped.
            myPresenter.PresenterCore.CardCore.Network.Service.objDivertCall.Subscribe(
                    new System.EventHandler<CardObjectEventArgs>(this.OnDivertCall));
            myPresenter.PresenterCore.CardCore.Network.Service.objDivertCallMessage.Subscribe(
                    new System.EventHandler<CardObjectEventArgs>(this.OnDivertCallMessage));
            myPresenter.PresenterCore.CardCore.Network.Service.Subscribe(
                    new System.EventHandler(this.OnRadio));

            this.myView.Start();
            this.myView.Synchronize();
        }

        /// <summary>
        /// After view loaded OS event
        /// </summary>
        public override void AfterViewLoad()
        {
        }

        /// <summary>
        /// Stop Subpresenter
        /// </summary>
        public override void Stop()
        {
            // After this myView is null. The event handlers and SetPageDirty check for that, but
            // RetrieveSettings and ClickButtonApply dereference the view without checking, so they
            // must only run while the page is started.
            this.myView.Stop();
            this.myView = null;
        }

        /// <summary>
        /// Sets the page IsDirty
        /// </summary>
        /// <param name="IsDirty"></param>
        public void SetPageDirty(bool IsDirty)
        {
            // The flag is forwarded to the parent only when mySetPageDirty is true, which
            // OnDivertCall clears while it copies card results in. The view is resynchronized
            // either way.
            if (mySetPageDirty == true)
            {
                this.myPresenter.PageIsDirty = IsDirty;
            }
            if (this.myView != null)
            {
                this.myView.Synchronize();
            }
        }

        #region Protected and private methods

        /// <summary>
        /// Checks only enabled categories, in a fixed order, and stops at the first bad number,
        /// whose message ValidatePhoneNumber has already shown. International flags are not
        /// considered, and numbers are checked before SaveSettings adds any +011 prefix.
        /// </summary>
        private bool ValidateSettings()
        {
            if (IsVoiceAlwaysChecked && !ValidatePhoneNumber(this.CallForwardNumberVoiceAlways))
            {
                return false;
            }
            if (IsVoiceWhenBusyChecked && !ValidatePhoneNumber(this.CallForwardNumberVoiceWhenBusy))
            {
                return false;
            }
            if (IsVoiceNoReplyChecked && !ValidatePhoneNumber(this.CallForwardNumberVoiceNoReply))
            {
                return false;
            }
            if (IsVoiceNotReachableChecked && !ValidatePhoneNumber(this.CallForwardNumberVoiceNotReachable))
            {
                return false;
            }
            if (IsFaxAlwaysChecked && !ValidatePhoneNumber(this.CallForwardNumberFaxAlways))
            {
                return false;
            }
            if (IsDataAlwaysChecked && !ValidatePhoneNumber(this.CallForwardNumberDataAlways))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts 3 to 20 characters, all digits, # or *, after dropping one leading plus sign.
        /// For example, "+4412" becomes "4412" and passes, "+12" becomes "12" and fails on length,
        /// and "555 1234" fails on the space. Each failure shows a critical message before
        /// returning false.
        /// </summary>
        private bool ValidatePhoneNumber(string phoneNumberToValidate)
        {
            string number;

            if (phoneNumberToValidate.StartsWith("+"))
            {
                number = phoneNumberToValidate.Substring(1);
            }
            else
            {
                number = phoneNumberToValidate;
            }

            if (number.Length < 3 || number.Length > 20)
            {
                string status = Messages.SettingsDivert_Error_ForwardNumberInvalidLength;
                string title = MiscStrings.ApplicationName;
                MessageDisplay.ShowStatusMessage(status, title, MessageDisplay.Severity.Critical);

                return false;
            }

            foreach (char numeral in number)
            {
                if ((numeral < '0' || numeral > '9') && numeral != '#' && numeral != '*')
                {
                    string status = Messages.SettingDivert_Error_ForwardNumberContainsInvalidCharacters;
                    string title = MiscStrings.ApplicationName;
                    MessageDisplay.ShowStatusMessage(status, title, MessageDisplay.Severity.Critical);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Every category gets a command whether or not it is enabled. The second field is 1 for an
        /// enabled category and 0 otherwise, and the suffix uses 145 when the category's
        /// international flag is set and 129 when it is not. The first field is 0 for voice always,
        /// fax and data, 1 for when busy, 2 for no reply and 3 for not reachable. The last field is
        /// 1 for voice, 4 for fax, and 16 and 32 for the two data commands.
        /// </summary>
        private void SaveSettings()
        {
            string commandVoiceAlways = string.Empty;
            string commandVoiceWhenBusy = string.Empty;
            string commandVoiceNoReply = string.Empty;
            string commandVoiceNotReachable = string.Empty;
            string commandFaxAlways = string.Empty;
            string commandDataAlways = string.Empty;
            string commandDataAlways64 = string.Empty;
            string forwardTypeVoiceAlways = this.IsVoiceIntlAlwaysChecked ? ",145,1" : ",129,1";
            string forwardTypeVoiceWhenBusy = this.IsVoiceIntlWhenBusyChecked ? ",145,1" : ",129,1";
            string forwardTypeVoiceNoReply = this.IsVoiceIntlNoReplyChecked ? ",145,1" : ",129,1";
            string forwardTypeVoiceNotReachable = this.IsVoiceIntlNotReachableChecked ? ",145,1" : ",129,1";
            string forwardTypeFaxAlways = this.IsFaxIntlAlwaysChecked ? ",145,4" : ",129,4";
            string forwardTypeDataAlways = this.IsDataIntlAlwaysChecked ? ",145,16" : ",129,16";
            string forwardTypeDataAlways64 = this.IsDataIntlAlwaysChecked ? ",145,32" : ",129,32";

            // For international categories the +011 prefix is written into the stored property
            // itself, so the view shows the prefixed number after the next Synchronize. An empty
            // number stays empty.
            if (this.IsVoiceIntlAlwaysChecked)
            {
                this.CallForwardNumberVoiceAlways = AppendIntlPrefix(this.CallForwardNumberVoiceAlways);
            }
            if (this.IsVoiceIntlWhenBusyChecked)
            {
                this.CallForwardNumberVoiceWhenBusy = AppendIntlPrefix(this.CallForwardNumberVoiceWhenBusy);
            }
            if (this.IsVoiceIntlNoReplyChecked)
            {
                this.CallForwardNumberVoiceNoReply = AppendIntlPrefix(this.CallForwardNumberVoiceNoReply);
            }
            if (this.IsVoiceIntlNotReachableChecked)
            {
                this.CallForwardNumberVoiceNotReachable = AppendIntlPrefix(this.CallForwardNumberVoiceNotReachable);
            }
            if (this.IsFaxIntlAlwaysChecked)
            {
                this.CallForwardNumberFaxAlways = AppendIntlPrefix(this.CallForwardNumberFaxAlways);
            }
            if (this.IsDataIntlAlwaysChecked)
            {
                this.CallForwardNumberDataAlways = AppendIntlPrefix(this.CallForwardNumberDataAlways);
            }

            // The command carries the number without +011 or 011 and without surrounding spaces,
            // while international status is carried only by the 145 suffix. For example, voice
            // always enabled and international with "4412345" stores "+0114412345" and builds
            // AT+CCFC=0,1,"4412345",145,1.
            string trimVoiceAlways = TrimIntlPrefix(this.CallForwardNumberVoiceAlways);
            string trimVoiceWhenBusy = TrimIntlPrefix(this.CallForwardNumberVoiceWhenBusy);
            string trimVoiceNoReply = TrimIntlPrefix(this.CallForwardNumberVoiceNoReply);
            string trimVoiceNotReachable = TrimIntlPrefix(this.CallForwardNumberVoiceNotReachable);
            string trimFaxAlways = TrimIntlPrefix(this.CallForwardNumberFaxAlways);
            string trimDataAlways = TrimIntlPrefix(this.CallForwardNumberDataAlways);

            if (!this.IsVoiceAlwaysChecked)
                commandVoiceAlways = "AT+CCFC=0,0,\"" + trimVoiceAlways + "\"" + forwardTypeVoiceAlways;
            else
                commandVoiceAlways = "AT+CCFC=0,1,\"" + trimVoiceAlways + "\"" + forwardTypeVoiceAlways;

            if (!this.IsVoiceWhenBusyChecked)
                commandVoiceWhenBusy = "AT+CCFC=1,0,\"" + trimVoiceWhenBusy + "\"" + forwardTypeVoiceWhenBusy;
            else
                commandVoiceWhenBusy = "AT+CCFC=1,1,\"" + trimVoiceWhenBusy + "\"" + forwardTypeVoiceWhenBusy;

            if (!this.IsVoiceNoReplyChecked)
                commandVoiceNoReply = "AT+CCFC=2,0,\"" + trimVoiceNoReply + "\"" + forwardTypeVoiceNoReply;
            else
                commandVoiceNoReply = "AT+CCFC=2,1,\"" + trimVoiceNoReply + "\"" + forwardTypeVoiceNoReply;

            if (!this.IsVoiceNotReachableChecked)
                commandVoiceNotReachable = "AT+CCFC=3,0,\"" + trimVoiceNotReachable + "\"" + forwardTypeVoiceNotReachable;
            else
                commandVoiceNotReachable = "AT+CCFC=3,1,\"" + trimVoiceNotReachable + "\"" + forwardTypeVoiceNotReachable;

            if (!this.IsFaxAlwaysChecked)
                commandFaxAlways = "AT+CCFC=0,0,\"" + trimFaxAlways + "\"" + forwardTypeFaxAlways;
            else
                commandFaxAlways = "AT+CCFC=0,1,\"" + trimFaxAlways + "\"" + forwardTypeFaxAlways;

            if (!this.IsDataAlwaysChecked)
                commandDataAlways = "AT+CCFC=0,0,\"" + trimDataAlways + "\"" + forwardTypeDataAlways;
            else
                commandDataAlways = "AT+CCFC=0,1,\"" + trimDataAlways + "\"" + forwardTypeDataAlways;

            // Data always produces a second command from the same number and flags that differs
            // only in the final 32.
            if (!this.IsDataAlwaysChecked)
                commandDataAlways64 = "AT+CCFC=0,0,\"" + trimDataAlways + "\"" + forwardTypeDataAlways64;
            else
                commandDataAlways64 = "AT+CCFC=0,1,\"" + trimDataAlways + "\"" + forwardTypeDataAlways64;

            // The prefixed property values, not the trimmed ones, are passed alongside each
            // command. The data-always number is passed twice to match its two commands.
            myPresenter.PresenterCore.CardCore.Network.SetCallForward(
                commandVoiceAlways,
                this.CallForwardNumberVoiceAlways,
                commandVoiceWhenBusy,
                this.CallForwardNumberVoiceWhenBusy,
                commandVoiceNoReply,
                this.CallForwardNumberVoiceNoReply,
                commandVoiceNotReachable,
                this.CallForwardNumberVoiceNotReachable,
                commandFaxAlways,
                this.CallForwardNumberFaxAlways,
                commandDataAlways,
                this.CallForwardNumberDataAlways,
                commandDataAlways64,
                this.CallForwardNumberDataAlways);

            if (this.myView != null)
            {
                this.myView.Synchronize();
            }

            // Saving clears the parent's dirty flag directly, whatever mySetPageDirty holds.
            this.myPresenter.PageIsDirty = false;
        }

        /// <summary>
        /// Queries, with a second field of 2, only the four voice reasons; fax and data are not
        /// asked for here. This method does not read the answers. OnDivertCall, subscribed to
        /// objDivertCall in Start, reloads the fields from the service.
        /// </summary>
        private void RetrieveSettings()
        {
            string commandRetrieveVoiceAlways = string.Empty;
            string commandRetrieveVoiceWhenBusy = string.Empty;
            string commandRetrieveVoiceNoReply = string.Empty;
            string commandRetrieveVoiceNotReachable = string.Empty;

            commandRetrieveVoiceAlways = "AT+CCFC=0,2";
            commandRetrieveVoiceWhenBusy = "AT+CCFC=1,2";
            commandRetrieveVoiceNoReply = "AT+CCFC=2,2";
            commandRetrieveVoiceNotReachable = "AT+CCFC=3,2";

            // The in-process message goes to the first item of the view's status strip before the
            // request is sent. OnDivertCallMessage only updates that label while it is non-empty.
            MessageDisplay.ShowStatusMessage(
                Messages.CallForwardingRetrieve_Message_InProcess, MessageDisplay.Severity.Information,
                this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

            myPresenter.PresenterCore.CardCore.Network.GetCallForward(
                commandRetrieveVoiceAlways,
                commandRetrieveVoiceWhenBusy,
                commandRetrieveVoiceNoReply,
                commandRetrieveVoiceNotReachable);

            this.myView.Synchronize();
        }

        /// <summary>
        /// The first result in this fixed order that is NetworkBusy or RetrieveFailure is returned, so one failure
        /// hides any later ones. NotActive is never returned from here, so the NotActive case in
        /// OnDivertCall is not reached through this method.
        /// </summary>
        private DivertCallResults CallForwardErrors()
        {
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceAlways == DivertCallResults.NetworkBusy ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceAlways == DivertCallResults.RetrieveFailure)
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceAlways;
            }
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceMobileBusy == DivertCallResults.NetworkBusy ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceMobileBusy == DivertCallResults.RetrieveFailure)
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceMobileBusy;
            }
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceNoReply == DivertCallResults.NetworkBusy ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceNoReply == DivertCallResults.RetrieveFailure)
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceNoReply;
            }
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceNotReachable == DivertCallResults.NetworkBusy ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceNotReachable == DivertCallResults.RetrieveFailure)
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultVoiceNotReachable;
            }
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultFaxAlways == DivertCallResults.NetworkBusy ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultFaxAlways == DivertCallResults.RetrieveFailure)
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultFaxAlways;
            }
            if (myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultDataAlways == DivertCallResults.NetworkBusy ||
                myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultDataAlways == DivertCallResults.RetrieveFailure)
            {
                return myPresenter.PresenterCore.CardCore.Network.Service.CallForwardResultDataAlways;
            }

            return DivertCallResults.None;
        }

        /// <summary>
        /// Trims whitespace, then removes one leading +011, or else one leading 011. For example, "
        /// +01144 " gives "44" and "01144" gives "44", while "+4412" is returned unchanged.
        /// </summary>
        private string TrimIntlPrefix(string inputNumber)
        {
            string trimmedInputNumber = inputNumber.Trim();

            if (trimmedInputNumber.StartsWith("+011"))
            {
                return trimmedInputNumber.Substring(4, trimmedInputNumber.Length - 4);
            }
            if (trimmedInputNumber.StartsWith("011"))
            {
                return trimmedInputNumber.Substring(3, trimmedInputNumber.Length - 3);
            }
            return trimmedInputNumber;
        }
        /// <summary>
        /// Empty numbers stay empty, so an unset category never becomes a bare +011, and numbers
        /// already starting with +011 or 011 are left unchanged. Otherwise +011 is prepended, so
        /// "4412" becomes "+0114412".
        /// </summary>
        private string AppendIntlPrefix(string inputNumber)
        {
            if (inputNumber.Length > 0)
            {
                if (!inputNumber.StartsWith("+011") && !inputNumber.StartsWith("011"))
                {
                    return "+011" + inputNumber;
                }
            }
            return inputNumber;
        }
        #endregion
        #region Events

        /// <summary>
        /// Presenter Radio event handler
        /// </summary>
        public void OnRadio(object sender, System.EventArgs e)
        {
            // Any radio service event resynchronizes the view, but only when one exists.
            if (this.myView != null)
            {
                this.myView.Synchronize();
            }
        }

        /// <summary>
        /// Handles the call forwarding result reported by the card
        /// </summary>
        public void OnDivertCall(object sender, System.EventArgs e)
        {
            // mySetPageDirty is false for the whole update, so SetPageDirty calls made while the
            // fields change and the view synchronizes do not mark the parent dirty. It is set true
            // again at the end, even when there is no view.
            mySetPageDirty = false;
            Utilities.CultureOverride();
            if (this.myView != null)
            {
                // All six categories are reloaded from the service. A category counts as enabled
                // exactly when its number is non-empty, and as international when that number
                // starts with +011 or 011. The when-busy values come from the service's MobileBusy
                // member.
                this.CallForwardNumberVoiceAlways = this.myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceAlways;
                this.IsVoiceAlwaysChecked = (this.CallForwardNumberVoiceAlways.Length > 0);
                this.CallForwardNumberVoiceWhenBusy = this.myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceMobileBusy;
                this.IsVoiceWhenBusyChecked = (this.CallForwardNumberVoiceWhenBusy.Length > 0);
                this.CallForwardNumberVoiceNoReply = this.myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceNoReply;
                this.IsVoiceNoReplyChecked = (this.CallForwardNumberVoiceNoReply.Length > 0);
                this.CallForwardNumberVoiceNotReachable = this.myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberVoiceNotReachable;
                this.IsVoiceNotReachableChecked = (this.CallForwardNumberVoiceNotReachable.Length > 0);
                this.CallForwardNumberFaxAlways = this.myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberFaxAlways;
                this.IsFaxAlwaysChecked = (this.CallForwardNumberFaxAlways.Length > 0);
                this.CallForwardNumberDataAlways = this.myPresenter.PresenterCore.CardCore.Network.Service.CallForwardNumberDataAlways;
                this.IsDataAlwaysChecked = (this.CallForwardNumberDataAlways.Length > 0);
                this.IsVoiceIntlAlwaysChecked = this.CallForwardNumberVoiceAlways.StartsWith("+011") ||
                    this.CallForwardNumberVoiceAlways.StartsWith("011");
                this.IsVoiceIntlWhenBusyChecked = this.CallForwardNumberVoiceWhenBusy.StartsWith("+011") ||
                    this.CallForwardNumberVoiceWhenBusy.StartsWith("011");
                this.IsVoiceIntlNoReplyChecked = this.CallForwardNumberVoiceNoReply.StartsWith("+011") ||
                    this.CallForwardNumberVoiceNoReply.StartsWith("011");
                this.IsVoiceIntlNotReachableChecked = this.CallForwardNumberVoiceNotReachable.StartsWith("+011") ||
                    this.CallForwardNumberVoiceNotReachable.StartsWith("011");
                this.IsFaxIntlAlwaysChecked = this.CallForwardNumberFaxAlways.StartsWith("+011") ||
                    this.CallForwardNumberFaxAlways.StartsWith("011");
                this.IsDataIntlAlwaysChecked = this.CallForwardNumberDataAlways.StartsWith("+011") ||
                    this.CallForwardNumberDataAlways.StartsWith("011");

                // Only the first NetworkBusy or RetrieveFailure across the categories is shown.
                // When there is none, the status label is cleared, which also keeps
                // OnDivertCallMessage from writing to it afterwards.
                switch (CallForwardErrors())
                {
                    case DivertCallResults.NetworkBusy:
                        MessageDisplay.ShowStatusMessage(
                            Messages.CallForwardingRetrieveResult_Message_Busy,
                            MessageDisplay.Severity.Information,
                            this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                        break;
                    case DivertCallResults.NotActive:
                        MessageDisplay.ShowStatusMessage(
                            Messages.CallForwardingRetrieveResult_Message_NotActive,
                            MessageDisplay.Severity.Information,
                            this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                        break;
                    case DivertCallResults.RetrieveFailure:
                        MessageDisplay.ShowStatusMessage(
                            Messages.CallForwardingRetrieveResult_Message_Failure,
                            MessageDisplay.Severity.Critical,
                            this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                        break;
                    default:
                        MessageDisplay.ClearStatusBar(this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                        break;
                }

                this.myPresenter.PageIsDirty = false;
                SuppressIntlChkBoxEvent = true;
                this.myView.Synchronize();
                SuppressIntlChkBoxEvent = false;
            }
            mySetPageDirty = true;
        }

        public void OnDivertCallMessage(object sender, System.EventArgs e)
        {
            Utilities.CultureOverride();
            // Card status text is shown only while the first status label already has text, such
            // as the in-process message. Once cleared, the label stays clear here until another
            // message is shown elsewhere.
            if (this.myView != null &&
                (this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel).Text != string.Empty)
            {
                MessageDisplay.ShowStatusMessage(
                    myPresenter.PresenterCore.CardCore.Network.Service.StatusMessage,
                    MessageDisplay.Severity.Information,
                    this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
            }
        }
        #endregion

        #region UserEvents
        /// <summary>
        /// Call when button help is pressed.
        /// </summary>
        /// <param name="sender">Help Button</param>
        /// <param name="HelpPage">Help page name</param>
        public void ClickButtonHelp(object sender, string HelpPage)
        {
            this.myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }
        
        /// <summary>
        /// Discards edits: the dirty flag is cleared and the parent stopped without sending any
        /// command.
        /// </summary>
        public void ClickButtonCancel()
        {
            this.myPresenter.PageIsDirty = false;
            this.myPresenter.Stop();
        }

        public void ClickButtonOk()
        {
            this.myPresenter.PageIsDirty = false;

            // On a failed validation the method returns without saving or stopping the parent;
            // ValidatePhoneNumber has already shown the message.
            if (!ValidateSettings()) {
                return;
            }
            SaveSettings();
            this.myPresenter.Stop();
        }


        public void ClickButtonApply()
        {
            // The in-process status is shown before validation runs. Unlike ClickButtonOk, a
            // successful save leaves the page open.
            MessageDisplay.ShowStatusMessage(
                Messages.CallForwardingApply_Message_InProcess, MessageDisplay.Severity.Information,
                this.myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

            if (!ValidateSettings())
            {
                return;
            }
            SaveSettings();
        }

        public void ClickButtonRetrieve()
        {
            RetrieveSettings();
        }
        #endregion

        #region private members

        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        private SettingsPresenter myPresenter;
        /// <summary>
        /// Null before the first Start and after Stop.
        /// </summary>
        private ISettingsDivertView myView;
        private bool myIsVoiceAlwaysChecked;
        private bool myIsVoiceWhenBusyChecked;
        private bool myIsVoiceNoReplyChecked;
        private bool myIsVoiceNotReachableChecked;
        private bool myIsFaxAlwaysChecked;
        private bool myIsDataAlwaysChecked;
        private bool myIsVoiceIntlAlwaysChecked;
        private bool myIsVoiceIntlWhenBusyChecked;
        private bool myIsVoiceIntlNoReplyChecked;
        private bool myIsVoiceIntlNotReachableChecked;
        private bool myIsFaxIntlAlwaysChecked;
        private bool myIsDataIntlAlwaysChecked;
        private bool mySuppressIntlChkBoxEvent;
        private bool myShowCtrls;
        /// <summary>
        /// True at all times except while OnDivertCall is copying card results in.
        /// </summary>
        private bool mySetPageDirty = true;
        /// <summary>
        /// The numbers start empty rather than null, so the string calls in validation and
        /// SaveSettings have a value before any card results arrive.
        /// </summary>
        private string myCallForwardNumberVoiceAlways = string.Empty;
        private string myCallForwardNumberVoiceWhenBusy = string.Empty;
        private string myCallForwardNumberVoiceNoReply = string.Empty;
        private string myCallForwardNumberVoiceNotReachable = string.Empty;
        private string myCallForwardNumberFaxAlways = string.Empty;
        private string myCallForwardNumberDataAlways = string.Empty;

        #endregion
        #region SubPresenter Overrides

        /// <summary>
        /// Gets the View as ISettingsSubView type
        /// </summary>
        public override ISettingsSubView View
        {
            // Casts the stored view to the base settings sub-view type. The result is null while
            // the page is stopped.
            get
            {
                return (ISettingsSubView)this.myView;
            }
        }

        /// <summary>
        /// Gets the Parent Presenter IsDirty state if this page is dirty
        /// </summary>
        public bool PageIsDirty
        {
            get
            {
                // Reads the parent's flag, since this page keeps no dirty state of its own.
                return this.myPresenter.PageIsDirty;
            }
        }

        /// <summary>
        /// Gets Parent Presenter Core
        /// </summary>
        public override PresenterCore PresenterCore
        {
            get { return this.myPresenter.PresenterCore; }
        }

        #endregion
    }
}
