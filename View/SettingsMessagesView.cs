/*
 * Builds the text-message settings page on the shared base panel and connects it to its presenter.
 * Construction creates the controls and their change handlers, then localizes the texts and
 * refills both combo boxes, applies the theme, sets tooltips and wires F1 on the base panel's
 * buttons. Changes to the sound, move-inbox and two character-set check boxes, and to the validity
 * combo, go straight to the presenter. OK, Cancel, Apply and Help are overridden to call the
 * presenter. Start hides controls for features the presenter reports as off before showing the
 * page. Synchronize copies the presenter's check-box values onto the UI thread and refreshes
 * Apply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Text-message settings page. Each user change is forwarded straight to the presenter, and
    /// Apply is enabled only while the presenter reports pending changes.
    /// </summary>
    public sealed class SettingsMessagesView : BlankPanel, ISettingsMessagesView
    {
        /// <summary>
        /// Nothing in this class assigns this container, so the Dispose override only releases it
        /// if one is added later.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CheckBox checkBoxSound;
        private ComboBox comboBoxValidity;
        private Label labelValidity;
        private Label labelBearer;
        private ComboBox comboMessageBearer;
        private CheckBox checkBoxCellBroadcast;
        private Label labelBroadcastMessageClasses;
        private TextBox textBoxCellBroadcast;
        private CheckBox checkBoxMoveInbox;
        private GroupBox groupBoxSmsCharacterSet;
        private CheckBox checkBoxUnicode;
        private CheckBox checkBox7Bit;
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// One ToolTip instance is shared by all eight controls that SetToolTips registers.
        /// </summary>
        private ToolTip toolTip = new ToolTip();
        private ISettingsMessagesPresenter myPresenter;

        public SettingsMessagesView(ISettingsMessagesPresenter presenter)
        {
            // The presenter must be set first: LoadTheme reads its theme, and the handlers wired
            // in InitializeComponent forward to it.
            this.myPresenter = presenter;

            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer texts and refills
            // both combo boxes.
            SetLocalizableResources();
            LoadTheme();
            SetToolTips();
            AddEventHandlers();
        }

        /// <summary>
        /// Plain pass-through to a field that InitializeComponent does not create; whoever uses the
        /// page supplies the strip.
        /// </summary>
        public StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        /// <summary>
        /// Standard dispose pattern: the container is released only when disposing is true, and the
        /// base panel is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bearer combo, cell-broadcast check box and broadcast text box get only the F1
        /// KeyDown handler, so this class sends none of their values to the presenter. The two
        /// character-set check boxes have change handlers but no F1 handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxSound = new CheckBox();
            this.comboBoxValidity = new ComboBox();
            this.labelValidity = new Label();
            this.labelBearer = new Label();
            this.comboMessageBearer = new ComboBox();
            this.checkBoxCellBroadcast = new CheckBox();
            this.labelBroadcastMessageClasses = new Label();
            this.textBoxCellBroadcast = new TextBox();
            this.checkBoxMoveInbox = new CheckBox();
            this.groupBoxSmsCharacterSet = new GroupBox();
            this.checkBoxUnicode = new CheckBox();
            this.checkBox7Bit = new CheckBox();
            this.groupBoxSmsCharacterSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.BackColor = Color.Transparent;
            this.checkBoxSound.Location = new Point(12, 38);
            this.checkBoxSound.Name = "checkBoxSound";
            this.checkBoxSound.Size = new Size(476, 17);
            this.checkBoxSound.TabIndex = 5;
            this.checkBoxSound.Text = "Play a sound when a new text message is received";
            this.checkBoxSound.UseVisualStyleBackColor = false;
            this.checkBoxSound.CheckedChanged += new EventHandler(this.ClickCheckBoxSound);
            this.checkBoxSound.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // comboBoxValidity
            // 
            this.comboBoxValidity.FormattingEnabled = true;
            this.comboBoxValidity.Items.AddRange(new object[] {
                "1 Hour",
                "12 Hours",
                "1 Day",
                "1 Week",
                "Maximum"});
            this.comboBoxValidity.Location = new Point(12, 211);
            this.comboBoxValidity.MaxDropDownItems = 5;
            this.comboBoxValidity.Name = "comboBoxValidity";
            this.comboBoxValidity.Size = new Size(160, 21);
            this.comboBoxValidity.TabIndex = 6;
            this.comboBoxValidity.SelectedIndexChanged += new EventHandler(this.ChangeComboBoxValidityPeriod);
            this.comboBoxValidity.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelValidity
            // 
            this.labelValidity.AutoSize = true;
            this.labelValidity.BackColor = Color.Transparent;
            this.labelValidity.Location = new Point(12, 194);
            this.labelValidity.Name = "labelValidity";
            this.labelValidity.Size = new Size(122, 13);
            this.labelValidity.TabIndex = 7;
            this.labelValidity.Text = "Message Validity Period:";
            // 
            // labelBearer
            // 
            this.labelBearer.AutoSize = true;
            this.labelBearer.BackColor = Color.Transparent;
            this.labelBearer.Location = new Point(178, 195);
            this.labelBearer.Name = "labelBearer";
            this.labelBearer.Size = new Size(87, 13);
            this.labelBearer.TabIndex = 8;
            this.labelBearer.Text = "Message Bearer:";
            // 
            // comboMessageBearer
            // 
            this.comboMessageBearer.FormattingEnabled = true;
            this.comboMessageBearer.Items.AddRange(new object[] {
                "GSM only",
                "CSD only",
                "GSM preferred",
                "CSD preferred"});
            this.comboMessageBearer.Location = new Point(178, 211);
            this.comboMessageBearer.MaxDropDownItems = 4;
            this.comboMessageBearer.Name = "comboMessageBearer";
            this.comboMessageBearer.Size = new Size(160, 21);
            this.comboMessageBearer.TabIndex = 9;
            this.comboMessageBearer.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // checkBoxCellBroadcast
            // 
            this.checkBoxCellBroadcast.AutoSize = true;
            this.checkBoxCellBroadcast.BackColor = Color.Transparent;
            this.checkBoxCellBroadcast.Location = new Point(12, 260);
            this.checkBoxCellBroadcast.Name = "checkBoxCellBroadcast";
            this.checkBoxCellBroadcast.Size = new Size(199, 17);
            this.checkBoxCellBroadcast.TabIndex = 10;
            this.checkBoxCellBroadcast.Text = "Enable Reception of Cell Broadcasts";
            this.checkBoxCellBroadcast.UseVisualStyleBackColor = false;
            this.checkBoxCellBroadcast.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelBroadcastMessageClasses
            // 
            this.labelBroadcastMessageClasses.AutoSize = true;
            this.labelBroadcastMessageClasses.BackColor = Color.Transparent;
            this.labelBroadcastMessageClasses.Location = new Point(12, 280);
            this.labelBroadcastMessageClasses.Name = "labelBroadcastMessageClasses";
            this.labelBroadcastMessageClasses.Size = new Size(143, 13);
            this.labelBroadcastMessageClasses.TabIndex = 11;
            this.labelBroadcastMessageClasses.Text = "Broadcast Message Classes:";
            // 
            // textBoxCellBroadcast
            // 
            this.textBoxCellBroadcast.Location = new Point(12, 296);
            this.textBoxCellBroadcast.Name = "textBoxCellBroadcast";
            this.textBoxCellBroadcast.Size = new Size(479, 20);
            this.textBoxCellBroadcast.TabIndex = 12;
            this.textBoxCellBroadcast.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // checkBoxMoveInbox
            // 
            this.checkBoxMoveInbox.BackColor = Color.Transparent;
            this.checkBoxMoveInbox.CheckAlign = ContentAlignment.TopLeft;
            this.checkBoxMoveInbox.Location = new Point(12, 61);
            this.checkBoxMoveInbox.Name = "checkBoxMoveInbox";
            this.checkBoxMoveInbox.Size = new Size(476, 34);
            this.checkBoxMoveInbox.TabIndex = 13;
            this.checkBoxMoveInbox.Text = "Move read messages from Inbox to Received folder";
            this.checkBoxMoveInbox.TextAlign = ContentAlignment.TopLeft;
            this.checkBoxMoveInbox.UseVisualStyleBackColor = false;
            this.checkBoxMoveInbox.CheckedChanged += new EventHandler(this.ClickCheckBoxMoveInbox);
            this.checkBoxMoveInbox.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // groupBoxSmsCharacterSet
            // 
            this.groupBoxSmsCharacterSet.BackColor = Color.Transparent;
            this.groupBoxSmsCharacterSet.Controls.Add(this.checkBoxUnicode);
            this.groupBoxSmsCharacterSet.Controls.Add(this.checkBox7Bit);
            this.groupBoxSmsCharacterSet.Location = new Point(6, 101);
            this.groupBoxSmsCharacterSet.Name = "groupBoxSmsCharacterSet";
            this.groupBoxSmsCharacterSet.Size = new Size(149, 68);
            this.groupBoxSmsCharacterSet.TabIndex = 14;
            this.groupBoxSmsCharacterSet.TabStop = false;
            this.groupBoxSmsCharacterSet.Text = "SMS Character Set";
            // 
            // checkBoxUnicode
            // 
            this.checkBoxUnicode.AutoSize = true;
            this.checkBoxUnicode.Location = new Point(6, 42);
            this.checkBoxUnicode.Name = "checkBoxUnicode";
            this.checkBoxUnicode.Size = new Size(66, 17);
            this.checkBoxUnicode.TabIndex = 1;
            this.checkBoxUnicode.Text = "Unicode";
            this.checkBoxUnicode.UseVisualStyleBackColor = true;
            this.checkBoxUnicode.CheckedChanged += new EventHandler(this.checkBoxUnicode_CheckedChanged);
            // 
            // checkBox7Bit
            // 
            this.checkBox7Bit.AutoSize = true;
            this.checkBox7Bit.Location = new Point(6, 19);
            this.checkBox7Bit.Name = "checkBox7Bit";
            this.checkBox7Bit.Size = new Size(74, 17);
            this.checkBox7Bit.TabIndex = 0;
            this.checkBox7Bit.Text = "7 Bit GSM";
            this.checkBox7Bit.UseVisualStyleBackColor = true;
            this.checkBox7Bit.CheckedChanged += new EventHandler(this.checkBox7Bit_CheckedChanged);
            // 
            // SettingsMessagesView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(500, 400);
            this.Controls.Add(this.groupBoxSmsCharacterSet);
            this.Controls.Add(this.checkBoxMoveInbox);
            this.Controls.Add(this.textBoxCellBroadcast);
            this.Controls.Add(this.labelBroadcastMessageClasses);
            this.Controls.Add(this.checkBoxCellBroadcast);
            this.Controls.Add(this.comboMessageBearer);
            this.Controls.Add(this.checkBoxSound);
            this.Controls.Add(this.comboBoxValidity);
            this.Controls.Add(this.labelValidity);
            this.Controls.Add(this.labelBearer);
            this.Name = "SettingsMessagesView";
            this.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            this.Controls.SetChildIndex(this.labelBearer, 0);
            this.Controls.SetChildIndex(this.labelValidity, 0);
            this.Controls.SetChildIndex(this.comboBoxValidity, 0);
            this.Controls.SetChildIndex(this.checkBoxSound, 0);
            this.Controls.SetChildIndex(this.comboMessageBearer, 0);
            this.Controls.SetChildIndex(this.checkBoxCellBroadcast, 0);
            this.Controls.SetChildIndex(this.labelBroadcastMessageClasses, 0);
            this.Controls.SetChildIndex(this.textBoxCellBroadcast, 0);
            this.Controls.SetChildIndex(this.checkBoxMoveInbox, 0);
            this.Controls.SetChildIndex(this.groupBoxSmsCharacterSet, 0);
            this.groupBoxSmsCharacterSet.ResumeLayout(false);
            this.groupBoxSmsCharacterSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetLocalizableResources()
        {
            // TextTitle is the base panel's title control.
            TextTitle.Text = Resources.SettingsViews.MessagesView_Title;

            checkBoxSound.Text = Resources.SettingsViews.MessagesView_CheckBox_PlaySound;
            checkBoxMoveInbox.Text = Resources.SettingsViews.MessagesView_CheckBox_MoveMessages;
            labelValidity.Text = Resources.SettingsViews.MessagesView_Label_MessageValidityPeriod;
            labelBearer.Text = Resources.SettingsViews.MessagesView_Label_MessageBearer;
            checkBoxCellBroadcast.Text = Resources.SettingsViews.MessagesView_CheckBox_EnableReception;
            labelBroadcastMessageClasses.Text = Resources.SettingsViews.MessagesView_Label_BroadcastMessageClasses;
            groupBoxSmsCharacterSet.Text = Resources.SettingsViews.MessagesView_GroupBox_SmsCharacterSet;
            checkBox7Bit.Text = Resources.SettingsViews.MessagesView_CheckBox_7BitGsm;
            checkBoxUnicode.Text = Resources.SettingsViews.MessagesView_CheckBoxUnicode;

            // Keep this order: ChangeComboBoxValidityPeriod casts the selected index straight to
            // MessageValidityPeriod.
            comboBoxValidity.Items.Clear();
            // Items are added in index order, so choosing the third entry later sends
            // (MessageValidityPeriod)2 to the presenter.
            comboBoxValidity.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageValidityPeriod_1Hour);
            comboBoxValidity.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageValidityPeriod_12Hours);
            comboBoxValidity.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageValidityPeriod_1Day);
            comboBoxValidity.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageValidityPeriod_1Week);
            comboBoxValidity.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageValidityPeriod_Maximum);
            
            // Same order as the designer list, so index positions stay unchanged after
            // localization.
            comboMessageBearer.Items.Clear();
            comboMessageBearer.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageBearer_GsmOnly);
            comboMessageBearer.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageBearer_CsdOnly);
            comboMessageBearer.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageBearer_GsmPreferred);
            comboMessageBearer.Items.Add(Resources.SettingsViews.MessagesView_DropDownItems_MessageBearer_CsdPreferred);
        }

        /// <summary>
        /// Parameterless wrapper; the call inside LoadThemeColors passes a theme, so it resolves to
        /// a different overload.
        /// </summary>
        private void LoadTheme()
        {
            LoadThemeColors();
        }

        private void LoadThemeColors()
        {
            // Applies the theme to the panel itself; the combo boxes and text box are coloured one
            // by one below.
            LoadTheme(myPresenter.PresenterCore.Theme);

            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxValidity);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboMessageBearer);
            // The check boxes and labels are not coloured individually here; they use transparent
            // backgrounds from InitializeComponent and show the panel through them.
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxCellBroadcast);
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, checkBoxSound, Resources.SettingsViews.MessagesView_ToolTip_CheckBox_PlaySound);
            ViewUtilities.SetToolTip(toolTip, checkBoxMoveInbox, Resources.SettingsViews.MessagesView_ToolTip_CheckBox_MoveMessages);
            ViewUtilities.SetToolTip(toolTip, comboBoxValidity,  Resources.SettingsViews.MessagesView_ToolTip_ComboBox_MessageValidityPeriod);
            ViewUtilities.SetToolTip(toolTip, comboMessageBearer, Resources.SettingsViews.MessagesView_ToolTip_ComboBox_MessageBearer);
            ViewUtilities.SetToolTip(toolTip, checkBoxCellBroadcast, Resources.SettingsViews.MessagesView_ToolTip_CheckBox_EnableReception);
            ViewUtilities.SetToolTip(toolTip, textBoxCellBroadcast, Resources.SettingsViews.MessagesView_ToolTip_TextBox_BroadcastMessageClasses);
            ViewUtilities.SetToolTip(toolTip, checkBox7Bit, Resources.SettingsViews.MessagesView_ToolTip_CheckBox_7BitGsm);
            ViewUtilities.SetToolTip(toolTip, checkBoxUnicode, Resources.SettingsViews.MessagesView_ToolTip_CheckBox_Unicode);
        }

        private void AddEventHandlers()
        {
            // The dismisser buttons belong to the base panel, so F1 is wired to them here rather
            // than in InitializeComponent.
            ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
        }
        #region ISettingsSubView Members

        void ISettingsSubView.Start()
        {
            // Controls for features the presenter reports as unavailable are hidden before Show,
            // so they never appear.
            if (!myPresenter.CellBroadCast)
            {
                textBoxCellBroadcast.Visible = false;
                labelBroadcastMessageClasses.Visible = false;
                checkBoxCellBroadcast.Visible = false;
            }

            if (!myPresenter.MessageBearer)
            {
                labelBearer.Visible = false;
                comboMessageBearer.Visible = false;
            }

            if (!myPresenter.MessageValidity)
            {
                comboBoxValidity.Visible = false;
                labelValidity.Visible = false;
            }

            if (!myPresenter.AllowUserDefinedSMSCharacterSets)
            {
                // Hiding the group box also hides both character-set check boxes, because they are
                // its child controls.
                groupBoxSmsCharacterSet.Visible = false;
            }

            this.Show();
        }

        void ISettingsSubView.Stop()
        {
            this.Close();
        }

        void ISettingsSubView.Synchronize()
        {
            // Invoke runs DataUpdate on the thread that owns ButtonOk and blocks until it
            // finishes. This lets a caller on another thread refresh the page.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        /// <summary>
        /// Only the four check boxes are loaded from the presenter; the combo boxes and broadcast
        /// text box keep their current contents.
        /// </summary>
        private void DataUpdate()
        {
            // Setting Checked raises CheckedChanged when the value differs, which sends the same
            // value back to the presenter through the Click handlers.
            checkBoxSound.Checked = myPresenter.PlaySound;
            checkBoxMoveInbox.Checked = myPresenter.MoveFromInbox;
            checkBox7Bit.Checked = myPresenter.AllowSevenBitGsmCharacterSet;
            checkBoxUnicode.Checked = myPresenter.AllowUnicodeCharacterSet;

            // Runs after the checkboxes are set, so Apply reflects any dirty state left by those
            // echoed changes.
            EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Example: if PageIsDirty is true after the echoed check-box changes, Apply becomes
        /// enabled; once it is false, Apply is disabled.
        /// </summary>
        private void EnableDisableDismisserButtons()
        {
            if(myPresenter.PageIsDirty)
            {
                ButtonApply.Enabled = true;
            }
            else
            {
                ButtonApply.Enabled = false;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Bound to CheckedChanged rather than Click, so it fires for user clicks and for the
        /// assignments in DataUpdate, and always sends the box's new state.
        /// </summary>
        public void ClickCheckBoxSound(Object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxSound(checkBoxSound.Checked);
        }

        public void ClickCheckBoxMoveInbox(Object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxMoveInbox(checkBoxMoveInbox.Checked);
        }

        /// <summary>
        /// Nothing in this view links the 7-bit and Unicode boxes; each handler forwards only its
        /// own box's state.
        /// </summary>
        private void checkBox7Bit_CheckedChanged(Object sender, EventArgs e)
        {
            myPresenter.ClickCheckBox7Bit(checkBox7Bit.Checked);
        }

        private void checkBoxUnicode_CheckedChanged(Object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxUnicode(checkBoxUnicode.Checked);
        }

        /// <summary>
        /// Example: choosing the 1 Day entry (index 2) calls
        /// SelectValidity((MessageValidityPeriod)2).
        /// </summary>
        public void ChangeComboBoxValidityPeriod(Object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that value passes through the cast
            // unchanged.
            myPresenter.SelectValidity((MessageValidityPeriod)comboBoxValidity.SelectedIndex);
        }

        /// <summary>
        /// The dismisser overrides only delegate to the presenter; this view neither closes itself
        /// nor changes Apply when they are clicked.
        /// </summary>
        public override void ClickButtonCancel(Object sender, System.EventArgs e)
        {
            myPresenter.ClickButtonCancel();
        }

        public override void ClickButtonOk(Object sender, System.EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        public override void ClickButtonApply(object sender, System.EventArgs e)
        {
            myPresenter.ClickButtonApply();
        }

        /// <summary>
        /// F1 on any control of the page opens the same help topic as the Help button.
        /// </summary>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // Every other key is ignored, and the event is not marked handled, so the key still
            // reaches the control.
            if (e.KeyCode == Keys.F1)
            {
                // Topic name must match the one used in ClickButtonHelp.
                myPresenter.ClickButtonHelp(this, "text_message_settings.htm");
            }
        }

        /// <summary>
        /// Uses the same topic as the F1 handler, so the Help button and F1 open the same page.
        /// </summary>
        public override void ClickButtonHelp(object sender, System.EventArgs e)
        {
            myPresenter.ClickButtonHelp(this, "text_message_settings.htm");
        }

        #endregion
    }
}
