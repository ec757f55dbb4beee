/*
 * The main and mini windows share this base form, which runs every IMainView call on the UI thread
 * through a hidden control and redraws the status, signal and message indicators from the
 * presenter on each Synchronize. A derived view first builds the protected controls in its own
 * InitializeComponent, then calls WireCommonControls and LoadTheme, which cuts the theme's image
 * strips into frames. DataUpdate reads the presenter's state and clears the presenter's one-shot
 * flags (notify sound, failed connection) as it acts on them. It also starts the auto-launch
 * buttons once per connection. A close by the user is cancelled and handed to the presenter;
 * StopView sets myStopping, and that flag then lets the close through and makes later updates do
 * nothing.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// What the main window and the mini window share: the IMainView commands, the popups, the
    /// status line, the signal picture, the message indicators and the skinned title strip with
    /// its minimize, switch and close buttons. Each derived view builds its own controls and
    /// fills the protected ones below in its InitializeComponent.
    /// </summary>
    public abstract class MainViewBase : Form, IMainView
    {
        #region Variables
        /// <summary>
        /// Where the connected pictures start: MainRoot.SetGsmSignalImageIndex counts 6 service
        /// columns of 6 bars and adds 36 for the connected half, which has its own strip.
        /// </summary>
        internal const int SignalFramesPerStrip = 36;
        /// <summary>
        /// The help page opened both by F1 and by the help menu item.
        /// </summary>
        private const string HelpPage = "gc82_welcome.htm";

        protected readonly IMainPresenter myPresenter;
        protected readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// A hidden control made on the UI thread. Card threads marshal through it, and it outlives
        /// the form, so Exit can still reach the UI thread after Stop has closed the window.
        /// </summary>
        private readonly Control myInvoker;
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread; each tick moves the status
        /// picture one frame through myAnimation.
        /// </summary>
        private readonly Timer myAnimationTimer;
        /// <summary>
        /// Set by StopView and read by FormClosing and DataUpdateIfOpen; nothing in this class
        /// clears it.
        /// </summary>
        private bool myStopping;
        /// <summary>
        /// The mouse position at mouse down, relative to whichever title control was pressed.
        /// </summary>
        private Point myDragStart;
        /// <summary>
        /// The animation list now running, compared by reference in ShowStatusImage to detect a
        /// change of state.
        /// </summary>
        private ImageList myAnimation;
        private int myAnimationFrame;
        /// <summary>
        /// Frames of the status strip, indexed by the StatusImage value; null when the theme has no
        /// strip.
        /// </summary>
        private Image[] myStatusIcons;
        /// <summary>
        /// Each of these three is null when the theme lacks its strip, and then GetStatusData shows
        /// no animation for that state.
        /// </summary>
        private ImageList myStatusSearching;
        private ImageList myStatusInitializing;
        private ImageList myStatusCommunicating;
        /// <summary>
        /// Signal frames cut to SignalFramesPerStrip each; SignalFrame picks the array by index
        /// range.
        /// </summary>
        private Image[] mySignalConnected;
        private Image[] mySignalDisconnected;

        /// <summary>
        /// These are created by the derived view and must exist before WireCommonControls,
        /// LoadTheme or DataUpdate runs.
        /// </summary>
        protected Panel panelTitle;
        protected Label labelTitle;
        protected Button buttonMinimize;
        protected Button buttonSwitchView;
        protected Button buttonClose;
        protected PictureBox pictureBoxSignal;
        protected PictureBox pictureBoxStatus;
        protected Label labelOperator;
        protected Label labelStatus;
        protected Label labelNewMessage;
        protected Label labelVoiceMail;
        protected Button buttonMessages;
        protected Button buttonPhonebook;
        #endregion

        #region Construction
        /// <summary>
        /// Stores the presenter and creates the marshalling control on the calling (UI) thread.
        /// </summary>
        protected MainViewBase(IMainPresenter presenter)
        {
            myPresenter = presenter;
            myInvoker = new Control();
            // Reading Handle creates the control's window now, on the constructing thread. Invoke
            // and BeginInvoke need that handle to marshal, and InvokeRequired compares against
            // that thread.
            IntPtr handle = myInvoker.Handle;
            myAnimationTimer = new Timer();
            myAnimationTimer.Tick += new EventHandler(AnimationTimer_Tick);
            // Lets the form see F1 before the focused control does.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(MainViewBase_KeyDown);
            FormClosing += new FormClosingEventHandler(MainViewBase_FormClosing);
        }

        /// <summary>
        /// Wires the shared controls once the derived InitializeComponent has created them.
        /// </summary>
        protected void WireCommonControls()
        {
            // Both the panel and its label take the drag, so pressing on the title text also moves
            // the window.
            panelTitle.MouseDown += new MouseEventHandler(Title_MouseDown);
            panelTitle.MouseMove += new MouseEventHandler(Title_MouseMove);
            labelTitle.MouseDown += new MouseEventHandler(Title_MouseDown);
            labelTitle.MouseMove += new MouseEventHandler(Title_MouseMove);
            buttonMinimize.Click += new EventHandler(buttonMinimize_Click);
            buttonClose.Click += new EventHandler(buttonClose_Click);
            buttonMessages.Click += new EventHandler(buttonMessages_Click);
            buttonPhonebook.Click += new EventHandler(buttonPhonebook_Click);
            // The title strip and the taskbar caption both show the presenter's application name.
            labelTitle.Text = myPresenter.ApplicationName;
            Text = myPresenter.ApplicationName;
        }
        #endregion

        #region IMainView Members
        /// <summary>
        /// Ends Application.Run; the presenter calls it after Stop when the program closes.
        /// </summary>
        public void Exit()
        {
            // Goes through myInvoker rather than the form, which Stop may already have closed.
            RunOnUiThread(new SetFunction(ExitApplication));
        }

        public void Stop()
        {
            // Start and Stop wait for the UI thread to finish, so the caller knows the window
            // state afterwards.
            RunOnUiThread(new SetFunction(StopView));
        }

        public void Start()
        {
            RunOnUiThread(new SetFunction(StartView));
        }

        /// <summary>
        /// Places the window at the given screen pixels, for example (200, 150), before showing it.
        /// </summary>
        public void Restart(int pixelX, int pixelY)
        {
            RunOnUiThread(new SetFunction(delegate
            {
                // Manual start position keeps Show from choosing its own default location on the
                // first showing.
                StartPosition = FormStartPosition.Manual;
                Location = new Point(pixelX, pixelY);
                StartView();
            }));
        }

        public void Minimize()
        {
            RunOnUiThread(new SetFunction(delegate { WindowState = FormWindowState.Minimized; }));
        }

        public void Normalize()
        {
            // Shows the window first, in case it was hidden, then restores it from minimized and
            // gives it focus.
            RunOnUiThread(new SetFunction(delegate
            {
                StartView();
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Activate();
            }));
        }

        public void Synchronize()
        {
            // Waits for the redraw; does nothing once the window is stopping or disposed.
            RunOnUiThread(new SetFunction(DataUpdateIfOpen));
        }

        /// <summary>
        /// Called from card threads; the box is posted so the caller does not wait for the user.
        /// </summary>
        public void PopupWrongPin()
        {
            // MessageBox.Show runs on the UI thread; BeginInvoke returns at once, so the card
            // thread keeps running while the box is open.
            myInvoker.BeginInvoke(new SetFunction(delegate
            {
                MessageBox.Show(Messages.Main_Error_WrongPin, MiscStrings.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        public bool ConfirmExitRequest()
        {
            // From another thread the method calls itself on the UI thread; Invoke waits and hands
            // back the boxed bool, which is unboxed here.
            if (myInvoker.InvokeRequired)
            {
                return (bool)myInvoker.Invoke(new Func<bool>(ConfirmExitRequest));
            }

            // Only Yes confirms; No gives false.
            return MessageBox.Show(DataTranslation.MiscMessage(MiscMessages.ConfirmExitText),
                MiscStrings.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void PopupRasError(uint code)
        {
            myInvoker.BeginInvoke(new SetFunction(delegate
            {
                // The numeric RAS code follows the translated text, so code 5 shows the text
                // followed by ": 5".
                MessageBox.Show(DataTranslation.CmeeVerboseText(CmeeErrorCodes.RasError) + ": " + code,
                    MiscStrings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        public void PopupCmeeError(CmeeErrorCodes code)
        {
            myInvoker.BeginInvoke(new SetFunction(delegate
            {
                MessageBox.Show(DataTranslation.CmeeVerboseText(code), MiscStrings.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        /// <summary>
        /// Called from the card's radio event; the presenter learns when the box is closed.
        /// </summary>
        public void PopupWDisableWarning()
        {
            myInvoker.BeginInvoke(new SetFunction(delegate
            {
                MessageBox.Show(MiscStrings.MainView_WDisableWarning, MiscStrings.MainView_WDisableCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Runs only after MessageBox.Show returns, that is once the user has dismissed the
                // warning, and on the UI thread.
                myPresenter.WDisableWarningClosed();
            }));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the function on the UI thread, waiting for it as the other views do.
        /// </summary>
        private void RunOnUiThread(SetFunction function)
        {
            // True when the caller is not on the thread that made myInvoker's handle.
            if (myInvoker.InvokeRequired)
            {
                // Invoke blocks until the function has run, and an exception it throws reaches the
                // caller.
                myInvoker.Invoke(function);
            }
            else
            {
                function();
            }
        }

        private void ExitApplication()
        {
            // Application.Exit closes the open forms and ends the message loop; the invoker's
            // handle is released after that.
            Application.Exit();
            myInvoker.Dispose();
        }

        private void StopView()
        {
            // Set before Close so that FormClosing lets this close through and any later
            // Synchronize skips the redraw.
            myStopping = true;
            // Stopped so that no tick runs against the closed window's picture box.
            myAnimationTimer.Stop();
            Close();
        }

        private void StartView()
        {
            // BringToFront lifts the window above the others after it is shown.
            Show();
            BringToFront();
        }

        private void DataUpdateIfOpen()
        {
            if (!IsDisposed && !myStopping)
            {
                DataUpdate();
            }
        }

        /// <summary>
        /// Brings the view in line with the presenter; derived views add their own controls.
        /// </summary>
        protected virtual void DataUpdate()
        {
            Image signal = SignalImage();
            pictureBoxSignal.Image = signal;
            // With no frame for the index, the picture box is hidden rather than left showing an
            // old frame.
            pictureBoxSignal.Visible = signal != null;

            StatusTextData status = GetStatusData();
            labelStatus.Text = status.Text;
            // Green or red style colours come from the skin, chosen only by whether a connection
            // is up.
            labelStatus.ForeColor = myPresenter.GsmConnected ? ViewSkin.TextConnectedColor : ViewSkin.TextDisconnectedColor;
            ShowStatusImage(status);

            // No operator name without network service.
            labelOperator.Text = myPresenter.GsmHasService ? OperatorText() : string.Empty;

            labelNewMessage.Visible = myPresenter.NewMessage;
            // The unread count is set even while the label is hidden; it turns red when the SIM
            // inbox is full.
            labelNewMessage.Text = myPresenter.GetSimInboxUnreadSimMessageCount().ToString();
            labelNewMessage.ForeColor = myPresenter.SimInboxIsFull ? Color.Red : ViewSkin.TextColor;
            labelVoiceMail.Visible = myPresenter.NewVoicemail;
            // Messages and phonebook need the card, so both buttons follow CardCommunicating.
            buttonMessages.Enabled = myPresenter.CardCommunicating;
            buttonPhonebook.Enabled = myPresenter.CardCommunicating;

            if (myPresenter.PlayNotifySound)
            {
                // Cleared before playing, so the sound plays once per request and not on every
                // later Synchronize.
                myPresenter.PlayNotifySound = false;
                PlayNotifySound();
            }

            // Autolaunched turns false once a connection has had its address for a while; the
            // buttons marked for it are then started once per connection.
            if (!myPresenter.GsmConnected)
            {
                // Any update while not connected re-arms the auto-launch for the next connection.
                myPresenter.Autolaunched = false;
            }
            else if (!myPresenter.Autolaunched)
            {
                // Set before launching, so later updates during the same connection skip
                // AutoLaunch.
                myPresenter.Autolaunched = true;
                AutoLaunch();
            }

            if (myPresenter.ConnectionFailed)
            {
                // One-shot as well: the flag is cleared here, so each failure shows one box.
                myPresenter.ConnectionFailed = false;
                // A RAS failure shows its numeric code; any other failure shows the CME error the
                // presenter recorded.
                if (myPresenter.CardCore.Connection.Status.IsRasError)
                {
                    PopupRasError(myPresenter.CardCore.Connection.Status.RasErrorCode);
                }
                else
                {
                    PopupCmeeError(myPresenter.ConnectionCMEError);
                }
            }
        }

        /// <summary>
        /// The operator name as this view shows it.
        /// </summary>
        protected abstract string OperatorText();

        private void AutoLaunch()
        {
            // Settings are read on each call, so a change takes effect at the next connection.
            UserSettings settings = myPresenter.GetUserSettings;
            // The three buttons are checked independently and launched in order 1, 2, 3.
            if (settings.AutoLaunchBtn1)
            {
                myPresenter.ClickButtonLaunchBtn1();
            }
            if (settings.AutoLaunchBtn2)
            {
                myPresenter.ClickButtonLaunchBtn2();
            }
            if (settings.AutoLaunchBtn3)
            {
                myPresenter.ClickButtonLaunchBtn3();
            }
        }

        private void PlayNotifySound()
        {
            // With sounds turned off in the settings nothing is loaded or played.
            if (!myPresenter.GetUserSettings.PlaySound)
            {
                return;
            }

            try
            {
                // A missing or unreadable file throws here; it is logged, and the update goes on
                // without a sound.
                using (SoundPlayer player = new SoundPlayer(myPresenter.MessageSoundFile))
                {
                    player.Play();
                }
            }
            catch (Exception e)
            {
                Presenter.Log.Error("MainView: cannot play " + myPresenter.MessageSoundFile + ": " + e.Message);
            }
        }

        /// <summary>
        /// The status picture of a radio state that has one; the tray maps it to its own list by
        /// name.
        /// </summary>
        internal static bool TryGetStatusImage(RadioState state, out StatusImage image)
        {
            // States such as Idle, Connecting or Communicating have no fixed picture and return
            // false; callers must ignore the out value then.
            switch (state)
            {
                case RadioState.NoCard: image = StatusImage.NoCard; return true;
                case RadioState.NoSim: image = StatusImage.NoSim; return true;
                case RadioState.SimLocked: image = StatusImage.SimLocked; return true;
                case RadioState.RadioOff: image = StatusImage.RadioDisabled; return true;
                case RadioState.RadioTurningOff: image = StatusImage.TurningRadioOff; return true;
                case RadioState.RadioTurningOn: image = StatusImage.TurningRadioOn; return true;
                case RadioState.NoProfile: image = StatusImage.NoConnectionProfile; return true;
                case RadioState.NoService: image = StatusImage.Searching; return true;
                case RadioState.RegistrationDenied: image = StatusImage.RegistrationDenied; return true;
                default: image = StatusImage.NoService; return false;
            }
        }

        /// <summary>
        /// The status text and picture for the radio state, with connection errors added.
        /// </summary>
        protected StatusTextData GetStatusData()
        {
            RadioState state = myPresenter.GsmRadioState;
            string text;
            ImageList animation = null;

            switch (state)
            {
                case RadioState.NoCard:
                    text = Messages.Main_Message_NoPcCard;
                    break;
                case RadioState.Communicating:
                    text = Messages.Main_Message_EstablishingCommunication;
                    animation = myStatusCommunicating;
                    break;
                case RadioState.Initializing:
                    text = Messages.Main_Message_Initializing;
                    animation = myStatusInitializing;
                    break;
                case RadioState.NoSim:
                    text = Messages.Main_Message_NoSimCard;
                    break;
                case RadioState.SimLocked:
                    // A PUK lock puts the PUK retries into its placeholder; otherwise the lock
                    // text is formatted with the PIN retries as {0} and the PUK retries as {1}, so
                    // 3 and 10 fill those two slots.
                    text = myPresenter.IsSimPukLocked
                        ? Messages.Main_Message_SimPukLocked.Replace("[TotalRemaining]", myPresenter.Main.SimPuk1Retries.ToString())
                        : string.Format(DataTranslation.SimLockText(myPresenter.SimLock),
                            myPresenter.Main.SimPin1Retries, myPresenter.Main.SimPuk1Retries);
                    break;
                case RadioState.RadioOff:
                    text = Messages.Main_Message_RadioDisabled;
                    break;
                case RadioState.RadioTurningOff:
                    text = Messages.Main_Message_DisablingRadio;
                    break;
                case RadioState.RadioTurningOn:
                    text = Messages.Main_Message_EnablingRadio;
                    break;
                case RadioState.NoProfile:
                    text = Messages.Main_Message_NoConnectionProfile;
                    break;
                case RadioState.NoService:
                    text = Messages.Main_Message_Searching;
                    animation = myStatusSearching;
                    break;
                case RadioState.RegistrationDenied:
                    text = Messages.Main_Message_RegistrationDenied;
                    break;
                case RadioState.Idle:
                    // While an operator selection is running the idle radio shows the searching
                    // text instead of the connection state.
                    text = myPresenter.SetOperatorInProcess ? Messages.Main_Message_Searching
                        : string.Format(DataTranslation.ConnectionStateText(myPresenter.ConnectionState), myPresenter.ActiveProfile);
                    break;
                case RadioState.Connecting:
                    // Before the connection has any state of its own the text names the profile
                    // being dialled; after that the state's own text is used.
                    text = myPresenter.ConnectionState == ConnectionState.Disconnected
                        ? string.Format(Messages.Main_Message_ConnectingTo, myPresenter.ActiveProfile)
                        : string.Format(DataTranslation.ConnectionStateText(myPresenter.ConnectionState), myPresenter.ActiveProfile);
                    break;
                case RadioState.Disconnecting:
                    text = Messages.Main_Message_Disconnecting;
                    break;
                case RadioState.Connected:
                    text = string.Format(Messages.Main_Message_ConnectedTo, myPresenter.ActiveProfile);
                    break;
                default:
                    // Any state not listed here gets the start message.
                    text = Messages.Main_Message_Start;
                    break;
            }

            StatusImage which;
            // Only states with a fixed picture get one; StatusIcon also gives null when the theme
            // strip is short or missing.
            Image image = TryGetStatusImage(state, out which) ? StatusIcon(which) : null;

            string cause = DataTranslation.SMCauseText(myPresenter.ConnectionSMCause);
            // In Idle a non-empty cause text, such as one left by a refused connection, replaces
            // the state text.
            if (state == RadioState.Idle && !string.IsNullOrEmpty(cause))
            {
                text = cause;
            }

            if (animation != null)
            {
                // An animated state shows the first frame of its animation in place of any fixed
                // picture.
                image = animation.Images[0];
            }

            // 150 is the frame time in milliseconds that ShowStatusImage gives the timer.
            return new StatusTextData(state, text, 0, image, animation, 150);
        }

        private void ShowStatusImage(StatusTextData status)
        {
            pictureBoxStatus.Image = status.Image;
            pictureBoxStatus.Visible = status.Image != null;

            // A running animation keeps its frame while the state stays the same.
            if (status.AnimationList != myAnimation)
            {
                // A new list restarts at frame 0; the timer runs only when there are at least two
                // frames.
                myAnimation = status.AnimationList;
                myAnimationFrame = 0;
                // At 150 ms per frame an eight-frame strip cycles once every 1.2 seconds.
                myAnimationTimer.Enabled = myAnimation != null && myAnimation.Images.Count > 1;
                if (myAnimationTimer.Enabled)
                {
                    myAnimationTimer.Interval = status.AnimationTime;
                }
            }
        }

        private Image StatusIcon(StatusImage which)
        {
            // Guards both a theme without a status strip and a value beyond the frames that were
            // cut.
            if (myStatusIcons == null || (int)which >= myStatusIcons.Length)
            {
                return null;
            }

            return myStatusIcons[(int)which];
        }

        /// <summary>
        /// The frame of the connected or disconnected strip the presenter's index points at.
        /// </summary>
        private Image SignalImage()
        {
            return SignalFrame(myPresenter.SignalImageIndex, mySignalConnected, mySignalDisconnected);
        }

        /// <summary>
        /// The frame a signal index points at; null when the theme has no such frame.
        /// </summary>
        internal static Image SignalFrame(SignalStrengthImageIdentifier identifier, Image[] connected, Image[] disconnected)
        {
            int index = (int)identifier;
            // Index 40 is at least 36, so it takes the connected strip and 40 % 36 = 4 picks its
            // fifth frame; index 7 takes frame 7 of the disconnected strip.
            Image[] frames = index >= SignalFramesPerStrip ? connected : disconnected;
            index %= SignalFramesPerStrip;
            // A missing strip or one with fewer frames than the index gives no picture.
            if (frames == null || index >= frames.Length)
            {
                return null;
            }

            return frames[index];
        }

        /// <summary>
        /// Cuts a theme strip into equal frames side by side; with no count the frames are square.
        /// A missing strip gives null.
        /// </summary>
        internal static Image[] CutStrip(Image strip, int count)
        {
            if (strip == null)
            {
                return null;
            }

            if (count <= 0)
            {
                // Square frames: a strip 160 wide and 16 high gives 10 frames. Both Max calls keep
                // a zero height or narrow strip from giving a division by zero or zero frames.
                count = Math.Max(1, strip.Width / Math.Max(1, strip.Height));
            }

            // Integer division: a strip 100 wide cut into 3 gives frames 33 wide, and the last
            // pixel column is not used.
            int width = strip.Width / count;
            Image[] frames = new Image[count];
            for (int i = 0; i < count; i++)
            {
                // Each frame is its own bitmap copied out of the strip, so the strip itself is not
                // kept.
                Bitmap frame = new Bitmap(width, strip.Height);
                using (Graphics g = Graphics.FromImage(frame))
                {
                    g.DrawImage(strip, new Rectangle(0, 0, width, strip.Height),
                        new Rectangle(i * width, 0, width, strip.Height), GraphicsUnit.Pixel);
                }
                frames[i] = frame;
            }

            return frames;
        }

        /// <summary>
        /// Loads what both views take from the theme; the derived views add their own pictures.
        /// </summary>
        protected void LoadTheme(ITheme theme, Image signalConnected, Image signalDisconnected, Image background)
        {
            // Theme values that are null leave the view's built-in icon and background in place.
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }

            if (background != null)
            {
                BackgroundImage = background;
                BackgroundImageLayout = ImageLayout.Stretch;
            }

            // Both signal strips must hold SignalFramesPerStrip frames side by side for
            // SignalFrame's index to line up.
            mySignalConnected = CutStrip(signalConnected, SignalFramesPerStrip);
            mySignalDisconnected = CutStrip(signalDisconnected, SignalFramesPerStrip);
            // One frame per StatusImage value, so the strip's frames must follow the enum's order.
            myStatusIcons = CutStrip(theme.StatusIconsMainStrip, Enum.GetValues(typeof(StatusImage)).Length);
            // Animation strips have no fixed count and are cut into square frames.
            myStatusSearching = AnimationList(theme.StatusSearchingStrip);
            myStatusInitializing = AnimationList(theme.StatusInitializingStrip);
            myStatusCommunicating = AnimationList(theme.StatusEstablishingCommunicationsStrip);

            // A button whose strip is missing keeps its text and plain look.
            SetButtonStrip(buttonMinimize, theme.ControlBoxMinimizeStrip);
            SetButtonStrip(buttonSwitchView, theme.ControlBoxMiniviewStrip);
            SetButtonStrip(buttonClose, theme.ControlBoxCloseStrip);

            theme.AddColorToForm(this);
            theme.AddColorToButton(buttonMessages);
            theme.AddColorToButton(buttonPhonebook);
        }

        /// <summary>
        /// The square frames of an animation strip as an image list; null without the strip.
        /// </summary>
        private static ImageList AnimationList(Image strip)
        {
            Image[] frames = CutStrip(strip, 0);
            if (frames == null)
            {
                return null;
            }

            ImageList list = new ImageList();
            // 32-bit depth keeps the frames' alpha; ImageSize comes from frame 0 because CutStrip
            // makes every frame the same size.
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = frames[0].Size;
            list.Images.AddRange(frames);
            return list;
        }

        /// <summary>
        /// Gives a button the Off, Up and Down frames of its strip in place of its text.
        /// </summary>
        internal static void SetButtonStrip(Button button, Image strip)
        {
            // One frame per ButtonTriState value, taken by the value as index.
            Image[] frames = CutStrip(strip, Enum.GetValues(typeof(ButtonTriState)).Length);
            if (frames == null)
            {
                return;
            }

            // The text is cleared only once frames exist, so the image replaces it.
            button.Text = string.Empty;
            button.Image = frames[(int)ButtonTriState.Up];
            // The handlers capture the frames: pressing shows Down, releasing shows Up, and
            // disabling shows Off.
            button.MouseDown += delegate { button.Image = frames[(int)ButtonTriState.Down]; };
            button.MouseUp += delegate { button.Image = frames[(int)ButtonTriState.Up]; };
            button.EnabledChanged += delegate
            {
                button.Image = frames[(int)(button.Enabled ? ButtonTriState.Up : ButtonTriState.Off)];
            };
        }
        #endregion

        #region Events
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            // Stops itself when no animation is set or the window has been closed.
            if (myAnimation == null || pictureBoxStatus.IsDisposed)
            {
                myAnimationTimer.Stop();
                return;
            }

            // Wraps around: with 4 frames, frame 3 is followed by frame 0.
            myAnimationFrame = (myAnimationFrame + 1) % myAnimation.Images.Count;
            pictureBoxStatus.Image = myAnimation.Images[myAnimationFrame];
        }

        /// <summary>
        /// A close by the user goes to the presenter, which may ask and then stops the program;
        /// only a close from Stop or from Application.Exit goes through.
        /// </summary>
        private void MainViewBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close of a window that is not stopping is cancelled; closes from Stop or
            // from Application.Exit are not.
            if (!myStopping && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // Posted rather than called, so this handler returns before the presenter acts,
                // which may lead to Stop and another Close.
                myInvoker.BeginInvoke(new SetFunction(myPresenter.ClickButtonClose));
            }
        }

        private void MainViewBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // F1 anywhere in the window opens the main help page, because KeyPreview routes
                // the key to the form.
                myPresenter.ClickMenuHelp(this, HelpPage);
            }
        }

        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            myDragStart = e.Location;
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The window moves by the mouse's offset from where it was pressed: pressed at
                // (10, 5) and moved to (30, 8), it shifts by (20, 3).
                Location = new Point(Left + e.X - myDragStart.X, Top + e.Y - myDragStart.Y);
            }
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            // Minimizing is left to the presenter, which calls back Minimize on this view.
            myPresenter.ClickButtonMinimize();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The close button goes straight to the presenter without going through FormClosing.
            myPresenter.ClickButtonClose();
        }

        private void buttonMessages_Click(object sender, EventArgs e)
        {
            // The messages and phonebook buttons only forward the click; DataUpdate keeps them
            // disabled while the card is not communicating.
            myPresenter.ClickButtonMessages();
        }

        private void buttonPhonebook_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonPhonebook();
        }

        /// <summary>
        /// Opens the help file on the main window's page.
        /// </summary>
        protected void menuItemHelp_Click(object sender, EventArgs e)
        {
            // Same page as F1, passed with this window as the owner.
            myPresenter.ClickMenuHelp(this, HelpPage);
        }
        #endregion
    }
}
