/*
 * A Windows Forms window that shows a connection's transmit and receive throughput: the current
 * rate, the running total, a histogram with a high/mid/low scale for each direction, and the
 * connection duration. The constructor stores the presenter, builds the designer controls, embeds
 * the two histogram controls the presenter supplies, swaps in localized captions, realigns the
 * value labels to the caption widths and applies the presenter's theme. The presenter drives the
 * window through Start, Stop and Synchronize. Synchronize marshals a refresh onto the UI thread,
 * where DataUpdate pulls every formatted value from the presenter. Button clicks and form closing
 * are logged and forwarded to the presenter.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;
#endregion

namespace Gardetix.TeldaLor.Pcsw.View
{
    public class PerformanceView : Form, IPerformanceView
    {
        #region Designer fields
        private IContainer components;
        private Button buttonOK;
        private Panel panelBanner;
        private PictureBox pictureBoxRight;
        private PictureBox pictureBoxLeft;
        private GroupBox groupBoxTransmit;
        private Label labelTransmitTotal;
        private Label labelTransmitRate;
        private Label labelTransmitTotalLabel;
        private Label labelTransmitRateLabel;
        private Panel panelTransmitHistogram;
        private GroupBox groupBoxReceive;
        private Label labelReceiveTotal;
        private Panel panelReceiveHistogram;
        private Label labelReceiveRate;
        private Label labelReceiveTotalLabel;
        private Label labelReceiveRateLabel;
        private Label labelReceiveLow;
        private Label labelReceiveMid;
        private Label labelReceiveHigh;
        private Label labelTransmitLow;
        private Label labelTransmitMid;
        private Label labelTransmitHigh;
        private Label labelDuration;
        private Label labelDurationLabel;
        private Button buttonClear;
        #endregion

        #region Instance fields
        /// <summary>
        /// Source of every displayed reading, of both histogram controls and of the theme, and the
        /// receiver of all user actions.
        /// </summary>
        private IPerformancePresenter myPresenter;
        /// <summary>
        /// Histogram controls owned by the presenter, cast to the concrete HistogramView so they
        /// can be added as child controls; the cast throws InvalidCastException if the presenter
        /// supplies another implementation.
        /// </summary>
        private HistogramView myTxHistogram;
        private HistogramView myRxHistogram;
        #endregion
		
        #region Constructors

		public PerformanceView(IPerformancePresenter presenter)
		{
            myPresenter = presenter;

			InitializeComponent();

            // This must follow InitializeComponent, because the host panels these controls are
            // added to do not exist until then.
            myRxHistogram = (HistogramView)myPresenter.RxHistogramView;
            myTxHistogram = (HistogramView)myPresenter.TxHistogramView;

            panelTransmitHistogram.Controls.Add(myTxHistogram);
            panelReceiveHistogram.Controls.Add(myRxHistogram);
            
            // Localization runs before spacing because the auto-sized caption widths that
            // SetControlSpacing measures come from the localized text. The theme is applied last
            // so its images and colors replace the designer defaults.
            SetLocalizableResources();
            SetControlSpacing();
            LoadTheme();
		}
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PerformanceView));
            this.buttonOK = new Button();
            this.panelBanner = new Panel();
            this.pictureBoxRight = new PictureBox();
            this.pictureBoxLeft = new PictureBox();
            this.groupBoxReceive = new GroupBox();
            this.labelReceiveLow = new Label();
            this.labelReceiveTotalLabel = new Label();
            this.labelReceiveMid = new Label();
            this.labelReceiveRateLabel = new Label();
            this.labelReceiveHigh = new Label();
            this.labelReceiveRate = new Label();
            this.panelReceiveHistogram = new Panel();
            this.labelReceiveTotal = new Label();
            this.groupBoxTransmit = new GroupBox();
            this.labelTransmitRateLabel = new Label();
            this.labelTransmitTotalLabel = new Label();
            this.labelTransmitLow = new Label();
            this.labelTransmitMid = new Label();
            this.labelTransmitHigh = new Label();
            this.panelTransmitHistogram = new Panel();
            this.labelTransmitRate = new Label();
            this.labelTransmitTotal = new Label();
            this.labelDuration = new Label();
            this.labelDurationLabel = new Label();
            this.buttonClear = new Button();
            this.panelBanner.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            this.groupBoxReceive.SuspendLayout();
            this.groupBoxTransmit.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(393, 435);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.ButtonOkClick);
            // 
            // panelBanner
            // 
            this.panelBanner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelBanner.BackColor = Color.White;
            this.panelBanner.BackgroundImage = Properties.Resources.banner_centre;
            this.panelBanner.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelBanner.Controls.Add(this.pictureBoxRight);
            this.panelBanner.Controls.Add(this.pictureBoxLeft);
            this.panelBanner.Location = new Point(0, 0);
            this.panelBanner.Name = "panelBanner";
            this.panelBanner.Size = new Size(480, 28);
            this.panelBanner.TabIndex = 14;
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxRight.Image = Properties.Resources.banner_right;
            this.pictureBoxRight.Location = new Point(322, 0);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new Size(158, 28);
            this.pictureBoxRight.TabIndex = 1;
            this.pictureBoxRight.TabStop = false;
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Image = Properties.Resources.banner_left;
            this.pictureBoxLeft.Location = new Point(0, 0);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new Size(158, 28);
            this.pictureBoxLeft.TabIndex = 0;
            this.pictureBoxLeft.TabStop = false;
            // 
            // groupBoxReceive
            // 
            this.groupBoxReceive.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxReceive.Controls.Add(this.labelReceiveLow);
            this.groupBoxReceive.Controls.Add(this.labelReceiveTotalLabel);
            this.groupBoxReceive.Controls.Add(this.labelReceiveMid);
            this.groupBoxReceive.Controls.Add(this.labelReceiveRateLabel);
            this.groupBoxReceive.Controls.Add(this.labelReceiveHigh);
            this.groupBoxReceive.Controls.Add(this.labelReceiveRate);
            this.groupBoxReceive.Controls.Add(this.panelReceiveHistogram);
            this.groupBoxReceive.Controls.Add(this.labelReceiveTotal);
            this.groupBoxReceive.Location = new Point(3, 230);
            this.groupBoxReceive.Name = "groupBoxReceive";
            this.groupBoxReceive.Size = new Size(474, 190);
            this.groupBoxReceive.TabIndex = 0;
            this.groupBoxReceive.TabStop = false;
            this.groupBoxReceive.Text = "Receive";
            // 
            // labelReceiveLow
            // 
            this.labelReceiveLow.AutoSize = true;
            this.labelReceiveLow.Location = new Point(6, 122);
            this.labelReceiveLow.Name = "labelReceiveLow";
            this.labelReceiveLow.Size = new Size(58, 13);
            this.labelReceiveLow.TabIndex = 35;
            this.labelReceiveLow.Text = "0000 Kbps";
            // 
            // labelReceiveTotalLabel
            // 
            this.labelReceiveTotalLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelReceiveTotalLabel.AutoSize = true;
            this.labelReceiveTotalLabel.Location = new Point(62, 165);
            this.labelReceiveTotalLabel.Name = "labelReceiveTotalLabel";
            this.labelReceiveTotalLabel.Size = new Size(34, 13);
            this.labelReceiveTotalLabel.TabIndex = 28;
            this.labelReceiveTotalLabel.Text = "Total:";
            // 
            // labelReceiveMid
            // 
            this.labelReceiveMid.AutoSize = true;
            this.labelReceiveMid.Location = new Point(6, 73);
            this.labelReceiveMid.Name = "labelReceiveMid";
            this.labelReceiveMid.Size = new Size(58, 13);
            this.labelReceiveMid.TabIndex = 35;
            this.labelReceiveMid.Text = "0000 Kbps";
            // 
            // labelReceiveRateLabel
            // 
            this.labelReceiveRateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelReceiveRateLabel.AutoSize = true;
            this.labelReceiveRateLabel.Location = new Point(62, 145);
            this.labelReceiveRateLabel.Name = "labelReceiveRateLabel";
            this.labelReceiveRateLabel.Size = new Size(33, 13);
            this.labelReceiveRateLabel.TabIndex = 27;
            this.labelReceiveRateLabel.Text = "Rate:";
            // 
            // labelReceiveHigh
            // 
            this.labelReceiveHigh.AutoSize = true;
            this.labelReceiveHigh.Location = new Point(6, 26);
            this.labelReceiveHigh.Name = "labelReceiveHigh";
            this.labelReceiveHigh.Size = new Size(58, 13);
            this.labelReceiveHigh.TabIndex = 35;
            this.labelReceiveHigh.Text = "0000 Kbps";
            // 
            // labelReceiveRate
            // 
            this.labelReceiveRate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelReceiveRate.AutoSize = true;
            this.labelReceiveRate.Location = new Point(101, 145);
            this.labelReceiveRate.Name = "labelReceiveRate";
            this.labelReceiveRate.Size = new Size(13, 13);
            this.labelReceiveRate.TabIndex = 30;
            this.labelReceiveRate.Text = "0";
            // 
            // panelReceiveHistogram
            // 
            this.panelReceiveHistogram.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelReceiveHistogram.BackColor = Color.Transparent;
            this.panelReceiveHistogram.Location = new Point(65, 19);
            this.panelReceiveHistogram.Name = "panelReceiveHistogram";
            this.panelReceiveHistogram.Size = new Size(400, 123);
            this.panelReceiveHistogram.TabIndex = 26;
            // 
            // labelReceiveTotal
            // 
            this.labelReceiveTotal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelReceiveTotal.AutoSize = true;
            this.labelReceiveTotal.Location = new Point(101, 165);
            this.labelReceiveTotal.Name = "labelReceiveTotal";
            this.labelReceiveTotal.Size = new Size(13, 13);
            this.labelReceiveTotal.TabIndex = 31;
            this.labelReceiveTotal.Text = "0";
            // 
            // groupBoxTransmit
            // 
            this.groupBoxTransmit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxTransmit.Controls.Add(this.labelTransmitRateLabel);
            this.groupBoxTransmit.Controls.Add(this.labelTransmitTotalLabel);
            this.groupBoxTransmit.Controls.Add(this.labelTransmitLow);
            this.groupBoxTransmit.Controls.Add(this.labelTransmitMid);
            this.groupBoxTransmit.Controls.Add(this.labelTransmitHigh);
            this.groupBoxTransmit.Controls.Add(this.panelTransmitHistogram);
            this.groupBoxTransmit.Controls.Add(this.labelTransmitRate);
            this.groupBoxTransmit.Controls.Add(this.labelTransmitTotal);
            this.groupBoxTransmit.Location = new Point(3, 34);
            this.groupBoxTransmit.Name = "groupBoxTransmit";
            this.groupBoxTransmit.Size = new Size(474, 190);
            this.groupBoxTransmit.TabIndex = 0;
            this.groupBoxTransmit.TabStop = false;
            this.groupBoxTransmit.Text = "Transmit";
            // 
            // labelTransmitRateLabel
            // 
            this.labelTransmitRateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelTransmitRateLabel.AutoSize = true;
            this.labelTransmitRateLabel.Location = new Point(62, 145);
            this.labelTransmitRateLabel.Name = "labelTransmitRateLabel";
            this.labelTransmitRateLabel.Size = new Size(33, 13);
            this.labelTransmitRateLabel.TabIndex = 37;
            this.labelTransmitRateLabel.Text = "Rate:";
            // 
            // labelTransmitTotalLabel
            // 
            this.labelTransmitTotalLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelTransmitTotalLabel.AutoSize = true;
            this.labelTransmitTotalLabel.Location = new Point(62, 165);
            this.labelTransmitTotalLabel.Name = "labelTransmitTotalLabel";
            this.labelTransmitTotalLabel.Size = new Size(34, 13);
            this.labelTransmitTotalLabel.TabIndex = 38;
            this.labelTransmitTotalLabel.Text = "Total:";
            // 
            // labelTransmitLow
            // 
            this.labelTransmitLow.AutoSize = true;
            this.labelTransmitLow.ForeColor = SystemColors.ControlText;
            this.labelTransmitLow.Location = new Point(6, 122);
            this.labelTransmitLow.Name = "labelTransmitLow";
            this.labelTransmitLow.Size = new Size(58, 13);
            this.labelTransmitLow.TabIndex = 47;
            this.labelTransmitLow.Text = "0000 Kbps";
            // 
            // labelTransmitMid
            // 
            this.labelTransmitMid.AutoSize = true;
            this.labelTransmitMid.ForeColor = SystemColors.ControlText;
            this.labelTransmitMid.Location = new Point(6, 73);
            this.labelTransmitMid.Name = "labelTransmitMid";
            this.labelTransmitMid.Size = new Size(58, 13);
            this.labelTransmitMid.TabIndex = 46;
            this.labelTransmitMid.Text = "0000 Kbps";
            // 
            // labelTransmitHigh
            // 
            this.labelTransmitHigh.AutoSize = true;
            this.labelTransmitHigh.ForeColor = SystemColors.ControlText;
            this.labelTransmitHigh.Location = new Point(6, 26);
            this.labelTransmitHigh.Name = "labelTransmitHigh";
            this.labelTransmitHigh.Size = new Size(58, 13);
            this.labelTransmitHigh.TabIndex = 45;
            this.labelTransmitHigh.Text = "0000 Kbps";
            // 
            // panelTransmitHistogram
            // 
            this.panelTransmitHistogram.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelTransmitHistogram.BackColor = Color.Transparent;
            this.panelTransmitHistogram.Location = new Point(65, 19);
            this.panelTransmitHistogram.Name = "panelTransmitHistogram";
            this.panelTransmitHistogram.Size = new Size(400, 123);
            this.panelTransmitHistogram.TabIndex = 36;
            // 
            // labelTransmitRate
            // 
            this.labelTransmitRate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelTransmitRate.AutoSize = true;
            this.labelTransmitRate.Location = new Point(101, 145);
            this.labelTransmitRate.Name = "labelTransmitRate";
            this.labelTransmitRate.Size = new Size(49, 13);
            this.labelTransmitRate.TabIndex = 40;
            this.labelTransmitRate.Text = "0000000";
            // 
            // labelTransmitTotal
            // 
            this.labelTransmitTotal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelTransmitTotal.AutoSize = true;
            this.labelTransmitTotal.Location = new Point(101, 165);
            this.labelTransmitTotal.Name = "labelTransmitTotal";
            this.labelTransmitTotal.Size = new Size(49, 13);
            this.labelTransmitTotal.TabIndex = 41;
            this.labelTransmitTotal.Text = "0000000";
            // 
            // labelDuration
            // 
            this.labelDuration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelDuration.AutoSize = true;
            this.labelDuration.BackColor = Color.Transparent;
            this.labelDuration.Font = new Font("Tahoma", 8.25F);
            this.labelDuration.ForeColor = Color.Black;
            this.labelDuration.ImeMode = ImeMode.NoControl;
            this.labelDuration.Location = new Point(178, 440);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new Size(56, 13);
            this.labelDuration.TabIndex = 60;
            this.labelDuration.Text = "00:00:00s";
            // 
            // labelDurationLabel
            // 
            this.labelDurationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelDurationLabel.AutoSize = true;
            this.labelDurationLabel.Location = new Point(65, 440);
            this.labelDurationLabel.Name = "labelDurationLabel";
            this.labelDurationLabel.Size = new Size(107, 13);
            this.labelDurationLabel.TabIndex = 61;
            this.labelDurationLabel.Text = "Connection Duration:";
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClear.Location = new Point(312, 435);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(75, 23);
            this.buttonClear.TabIndex = 62;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // PerformanceView
            // 
            this.ClientSize = new Size(480, 470);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.labelDurationLabel);
            this.Controls.Add(this.groupBoxReceive);
            this.Controls.Add(this.labelDuration);
            this.Controls.Add(this.groupBoxTransmit);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelBanner);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PerformanceView";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Performance Meter";
            this.FormClosing += new FormClosingEventHandler(this.PerformanceView_FormClosing);
            this.panelBanner.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxRight)).EndInit();
            ((ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            this.groupBoxReceive.ResumeLayout(false);
            this.groupBoxReceive.PerformLayout();
            this.groupBoxTransmit.ResumeLayout(false);
            this.groupBoxTransmit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
		
        #region Private functions
        
        /// <summary>
        /// Only captions, buttons and the title are localized; the value and scale labels keep
        /// placeholder text until DataUpdate fills them.
        /// </summary>
        private void SetLocalizableResources()
        {
            Text = Resources.InformationViews.PerformanceView_Title;
            this.groupBoxTransmit.Text = Resources.InformationViews.PerformanceView_GroupBox_Transmit;
            this.labelTransmitRateLabel.Text = Resources.InformationViews.PerformanceView_Label_TransmitRate;
            this.labelTransmitTotalLabel.Text = Resources.InformationViews.PerformanceView_Label_BytesTransmitted;
            this.groupBoxReceive.Text = Resources.InformationViews.PerformanceView_GroupBox_Receive;
            this.labelReceiveRateLabel.Text = Resources.InformationViews.PerformanceView_Label_RecieveRate;
            this.labelReceiveTotalLabel.Text = Resources.InformationViews.PerformanceView_Label_BytesReceived;
            this.buttonOK.Text = Resources.InformationViews.PerformanceView_Button_OK;
            this.labelDurationLabel.Text = Resources.InformationViews.PerformanceView_Label_ConnectionDuration;
            this.buttonClear.Text = Resources.InformationViews.PerformanceView_Button_Clear;
        }

        /// <summary>
        /// Align all data/2nd labels.
        /// </summary>
        private void SetControlSpacing()
        {
            // Each value label starts at its caption's Left plus the wider of the two caption
            // widths, so both values in a group line up. For example, with Rate: 33 and Total: 34
            // wide, the gap is 34 and both values move to 62 + 34 = 96.
            int GapSize = 0;

            // Transmit Panel
            if (labelTransmitRateLabel.Width > labelTransmitTotalLabel.Width)
            {
                GapSize = labelTransmitRateLabel.Width;
            }
            else
            {
                GapSize = labelTransmitTotalLabel.Width;
            }
            labelTransmitRate.Left = labelTransmitRateLabel.Left + GapSize;
            labelTransmitTotal.Left = labelTransmitTotalLabel.Left + GapSize;

            // Receive Panel
            if (labelReceiveRateLabel.Width > labelReceiveTotalLabel.Width)
            {
                GapSize = labelReceiveRateLabel.Width;
            }
            else
            {
                GapSize = labelReceiveTotalLabel.Width;
            }
            labelReceiveRate.Left = labelReceiveRateLabel.Left + GapSize;
            labelReceiveTotal.Left = labelReceiveTotalLabel.Left + GapSize;

            // Align Duration
            labelDuration.Left = labelDurationLabel.Left + labelDurationLabel.Width;
        }
        
        private void LoadTheme()
        {
            this.LoadThemeImages();
            this.LoadThemeColors();
        }
        
        /// <summary>
        /// Each theme image is applied only when it is non-null, so the banner pieces and the icon
        /// set by the designer remain as fallbacks.
        /// </summary>
        private void LoadThemeImages()
        {
            if (myPresenter.PresenterCore.Theme.BannerLeft != null)
            {
                pictureBoxLeft.Image = myPresenter.PresenterCore.Theme.BannerLeft;
            }
            
            if (myPresenter.PresenterCore.Theme.BannerCenter != null)
            {
                panelBanner.BackgroundImage = myPresenter.PresenterCore.Theme.BannerCenter;
            }
            
            if (myPresenter.PresenterCore.Theme.BannerRight != null)
            {
                pictureBoxRight.Image = myPresenter.PresenterCore.Theme.BannerRight;
            }
            
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }
        }
        
        private void LoadThemeColors()
        {
            // The form is colored first, then each of the two buttons separately.
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
			myPresenter.PresenterCore.Theme.AddColorToButton(buttonClear);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonOK);
        }
        #endregion
        #region IPerformanceView Members

		public void Start()
		{
            // Position the view
            myPresenter.CenterOnMainView();

            // Show the view
			Show();
            
			// Make sure the window gets re-opened even if it was minimized.
			if (WindowState == FormWindowState.Minimized)
			{
				// Show does not restore a minimized window, so a Start on a form that is already
				// open but minimized would otherwise leave it minimized.
				WindowState = FormWindowState.Normal;
			}

			// Make sure we are focused, otherwise we may be hidden behind other windows etc.
			Activate();
		}

		public void Stop()
		{
            // Close raises FormClosing, so stopping from the presenter also reaches
            // ClickButtonClose.
            Close();
		}

		public void Synchronize()
		{
            // Invoke runs DataUpdate on the thread that created the controls and blocks the caller
            // until it finishes, which lets a background thread call Synchronize. If neither the
            // button nor any parent has a window handle yet, for example before Start, Invoke
            // throws InvalidOperationException.
            buttonOK.Invoke(new SetFunction(DataUpdate));
		}
        
        /// <summary>
        /// Runs only on the UI thread through Synchronize. Each call re-reads every formatted value
        /// from the presenter instead of caching anything.
        /// </summary>
        private void DataUpdate()
        {
            // Update Tx readings
            labelTransmitRate.Text = myPresenter.TxFormattedRate;
            labelTransmitTotal.Text = myPresenter.TxFormattedTotal;

            // Update Rx readings
            labelReceiveRate.Text = myPresenter.RxFormattedRate;
            labelReceiveTotal.Text = myPresenter.RxFormattedTotal;

            // Tx histogram scale
            labelTransmitHigh.Text = myPresenter.TxFormattedRoundedMaxRate;
            labelTransmitMid.Text = myPresenter.TxFormattedRoundedMedianRate;
            // The bottom of each histogram scale is always zero, formatted the same way as the
            // presenter's Kbps values, while the top and middle follow the presenter's rounded max
            // and median.
            labelTransmitLow.Text = PresenterUtilities.FormatKbpsValue(0);

            // Rx histogram scale
            labelReceiveHigh.Text = myPresenter.RxFormattedRoundedMaxRate;
            labelReceiveMid.Text = myPresenter.RxFormattedRoundedMedianRate;
            labelReceiveLow.Text = PresenterUtilities.FormatKbpsValue(0);

            // Update connection duration
            labelDuration.Text = myPresenter.ConnectionDuration;
        }
		#endregion
		#region Event Handlers

        /// <summary>
        /// Clicked Ok button.
        /// </summary>
		private void ButtonOkClick(object sender, EventArgs e)
		{
            Log.View("Performance ClickButtonOk");
			myPresenter.ClickButtonOk();
		}

        /// <summary>
        /// Clicked Close button.
        /// </summary>
		private void PerformanceView_FormClosing(object sender, FormClosingEventArgs e)
		{
            // This runs for every close, whether from the title bar or from Stop. e.Cancel is
            // never set, so the close always goes ahead after the presenter is notified.
            Log.View("Performance ClickButtonClose");
            myPresenter.ClickButtonClose();
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
            Log.View("Performance ClickButtonClear");
            // The presenter handles clearing; the displayed readings change only on the next
            // Synchronize.
            myPresenter.ClickButtonClear();
		}

		#endregion
	}
}
