using System;
using Gardetix.TeldaLor.Pcsw.Card;


namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The STK display data class
    /// </summary>
    public sealed class STKDisplayData : DataAbstractBase
    {
        /// <summary>
        /// Gets or sets the display text that should be shown to the user
        /// </summary>
        /// <value>The display text.</value>
        string myDisplayText;
        /// <summary>
        /// Read-only outside the assembly; only card-side code sets the text.
        /// </summary>
        public string DisplayText
        {
            get { return myDisplayText; }
            internal set { myDisplayText = value; }
        }
        public STKDisplayData() : base()
        {
            // Starts invalid so no caller treats an empty text as something to show.
            Erase();
        }
        /// <summary>
        /// Marks the display data as not valid
        /// </summary>
        internal override void Erase()
        {
            // Only the valid flag is cleared; the old text stays but must not be shown until the
            // flag is set again.
            IsValid = false;
        }
        internal override string InfoString()
        {
            return "STKDisplayData";
        }
    }
    /// <summary>
    /// Phonebook data class that holds the progress of reading and writing
    /// the phonebook entries to the SIM card.
    /// </summary>
    public class PhonebookProgressData : DataAbstractBase
    {
        /// <summary>
        /// Plain int with no range check; callers decide the scale and keep it in range.
        /// </summary>
        int progressValue;

        /// <summary>
        /// Gets or sets the progress value.
        /// </summary>
        /// <value>The progress value.</value>
        public int ProgressValue
        {
            get { return progressValue; }
            set { progressValue = value; }
        }
        /// <summary>
        /// Last operation (read/write) triggered from phonebook component to SIM failed
        /// </summary>
        bool myLastOperationFailed;
        /// <summary>
        /// Gets or sets a value indicating whether [last operation failed].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [last operation failed]; otherwise, <c>false</c>.
        /// </value>
        public bool LastOperationFailed
        {
            get { return myLastOperationFailed; }
            set { myLastOperationFailed = value; }
        }
        internal override string InfoString()
        {
            return ("PhoneBookData");
        }
        /// <summary>
        /// Erase the progress data
        /// </summary>
        /// 
        internal override void Erase()
        {
            // Only the progress value is reset; LastOperationFailed keeps its old value across an
            // erase.
            progressValue = 0;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PhonebookProgressData"/> class.
        /// </summary>
        public PhonebookProgressData() { }
    }

    /// <summary>
    /// Carries no payload; subscribers read the +CLIP text from SystemPhonebook.ClipResponse after
    /// Notify.
    /// </summary>
    public class IncomingCallNotification : DataAbstractBase
    {
        internal override string InfoString()
        {
            return ("IncomingCallNotification");
        }
        /// <summary>
        /// Nothing to erase for the notification
        /// </summary>
        /// 
        internal override void Erase()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="IncomingCallNotification"/> class.
        /// </summary>
        public IncomingCallNotification() { }
    }
    #region SystemPhonebook Class
    /// <summary>
    /// Owns the phonebook mirror, the SIM update progress and the incoming-call notification for
    /// one card, and reacts to card identity changes.
    /// </summary>
    public class SystemPhonebook
    {
        CardCore myCard;
        /// <summary>
        /// Last time received +CRING (Network call notification) -message
        /// </summary>
        static DateTime myLastCringTimeStamp;
        /// <summary>
        /// Last time received +CLIP (Called Line Identification Presentation) -message
        /// </summary>
        static DateTime myLastClipTimeStamp;
        /// <summary>
        /// Static and shared by every instance, like both timestamps, so the last +CRING and +CLIP
        /// times are process-wide.
        /// </summary>
        static TimeSpan mySpan;
        /// <summary>
        /// The setter writes the static field, so setting it through one instance changes the value
        /// seen by all instances.
        /// </summary>
        public DateTime LastCringTimeStamp { get { return myLastCringTimeStamp; } set { myLastCringTimeStamp = value; } }
        public DateTime LastClipTimeStamp { get { return myLastClipTimeStamp; } set { myLastClipTimeStamp = value; } }
        /// <summary>
        /// Last +CRING response
        /// </summary>
        string myCringResponse = null;
        /// <summary>
        /// Last +CLIP response 
        /// </summary>
        string myClipResponse = null;

        /// <summary>
        /// Gets or sets the +CRING response
        /// </summary>
        /// <value>The last +CRING response.</value>
        public string CringResponse
        {
            get { return myCringResponse; }
            set { myCringResponse = value; }
        }

        /// <summary>
        /// Gets or sets the +CLIP response
        /// </summary>
        /// <value>The last +CLIP response.</value>
        public string ClipResponse
        {
            get { return myClipResponse; }
            set { myClipResponse = value; }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so subscribers may keep the
        /// reference.
        /// </summary>
        IncomingCallNotification myIncomingCallEvent;

        public IncomingCallNotification IncomingCallEvent
        {
            get { return myIncomingCallEvent; }
        }

        PhonebookProgressData mySimUpdateProgress;

        /// <summary>
        /// Gets the SIM phonebook update progress related information.
        /// </summary>
        /// <value>The SIM update progress.</value>
        public PhonebookProgressData SimUpdateProgress
        {
            get { return mySimUpdateProgress; }
        }
        public DataPhonebook PhonebookData
        {
            get { return myPhonebookData; }
        }
        DataPhonebook myPhonebookData;
        #region Agents
        AgentPhonebookReadSim myAgentPhonebookReadSIM;
        AgentPhonebookWriteSim myAgentPhonebookWriteSIM;
        #endregion
        /// <summary>
        /// The read agent is not created here; Start must run before any card change event, or
        /// OnCardChange uses a null agent.
        /// </summary>
        internal SystemPhonebook(CardCore card)
        {
            myCard = card;
            myPhonebookData = new DataPhonebook(myCard);
            mySimUpdateProgress = new PhonebookProgressData();
            myIncomingCallEvent = new IncomingCallNotification();
        }
        /// <summary>
        /// Initializes LastTimeStamps of incoming calls to current time instance and subscribes to card identity change event.
        /// </summary>
        internal void Start()
        {
            // Initializes timestamps in order to avoid problem regarding statics upon hibernate/resume
            myLastClipTimeStamp = System.DateTime.Now;
            // Both stamps start at now, so a +CLIP within 5 seconds of Start counts as a repeat
            // and raises no call event.
            myLastCringTimeStamp = System.DateTime.Now;
            Log.Card("System PhoneBook Start "+ myLastCringTimeStamp.ToString());

            // Subscribe comes before the read agent is created, so a change event raised during
            // Subscribe would find the agent still null.
            myCard.Startup.Identity.Subscribe(this.OnCardChange);
            // Created once and reused on every card change; the write agent, in contrast, is made
            // fresh per request.
            myAgentPhonebookReadSIM = new AgentPhonebookReadSim(this);
        }


        #region Public methods
        /// <summary>
        /// Requests writing the phonebook entries to the SIM card.
        /// </summary>
        public void PhonebookSimWriteRequest()
        {
            // The mirror is marked Changing and listeners notified before the write agent starts,
            // so the UI sees the state before any progress.
            PhonebookData.MirrorState = PhonebookDataState.Changing;
            PhonebookData.Notify(false);
            // Each request replaces the previous write agent reference; any earlier agent is not
            // stopped here.
            myAgentPhonebookWriteSIM = new AgentPhonebookWriteSim(this);
            myAgentPhonebookWriteSIM.Start();
        }
        /// <summary>
        /// Called when a +CRING is received 
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>True if handled in this component, false otherwise.</returns>
        public bool OnCringReceived(string response)
        {
            // Only the time and text are stored; the call event is raised by the +CLIP that
            // follows.
            myLastCringTimeStamp = System.DateTime.Now;
            myCringResponse = response;
            return true;
        }
        /// <summary>
        /// Called when a +CLIP is received 
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>True if handled in this component, false otherwise.</returns>
        public bool OnClipReceived(string response)
        {
            // A +CLIP counts only within 5 seconds of the last +CRING; a +CLIP with no recent
            // +CRING is dropped.
            mySpan = (DateTime.Now - myLastCringTimeStamp);
            double seconds = mySpan.TotalSeconds;
            if (seconds < 5)
            {
                mySpan = (DateTime.Now - myLastClipTimeStamp);
                seconds = mySpan.TotalSeconds;
                // A call is raised only when the last +CLIP is over 5 s old. Example: +CLIP at t=0
                // raises the event, one at t=3 only moves the stamp to 3, and one at t=9 raises it
                // again. Steady repeats under 5 s apart never raise it again.
                if (seconds > 5)
                {
                    myClipResponse = response;
                    myLastClipTimeStamp = System.DateTime.Now;

                    // Notify about incoming call event
                    myIncomingCallEvent.Notify(true);
                }
                else
                {
                    // repeated +CLIP, only the timestamp is updated
                    myLastClipTimeStamp = System.DateTime.Now;
                }
            }
            // Always reports handled, even when the +CLIP was dropped or treated as a repeat.
            return true;
        }
        #endregion

        #region CardChange
        /// <summary>
        /// Called on SIM card change
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnCardChange(object sender, EventArgs e)
        {
            // Erased before the type check so a removed card leaves no stale entries.
            myPhonebookData.Erase(); // in all cases erase first the phonebook data
            // and check the cardtype
            if (myCard.Startup.Identity.Type == CardType.None)
            {
                PhonebookData.MirrorState = PhonebookDataState.NotAvailable;
                PhonebookData.Notify(false);
                return;
            }
            // Counts are zeroed before PbInitializing is announced so listeners see an empty
            // phonebook until the read agent fills it.
            PhonebookData.UsedEntryCount = 0;
            PhonebookData.TotalEntryCount = 0;
            PhonebookData.MirrorState = PhonebookDataState.PbInitializing;
            PhonebookData.Notify(false);
            myAgentPhonebookReadSIM.Start();
        }
        #endregion
    }
    #endregion SystemPhonebook Class
}
