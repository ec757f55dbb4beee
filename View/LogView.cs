using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
#region === Class LogView ===

    /// <summary>
    /// Implements a component of the 'Log' PCSW for the program 'Debug'. View part of the 'Log' component 
    /// of PCSW for the program 'Debug'.
    /// This class generates the graphic elements of this component.   
    /// Inherits the basic properties and methods of the class BlankForm.
    /// </summary>
    public class LogView : BlankForm, ILogView
    {
    #region --- _Scalar Data Attributes ---

        /// <summary>
        /// global       Components                    -[GC]-   
        /// 
        /// Contains the necessary controls for the generation of this form.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Text box showing the trace log.
        /// </summary>
        private System.Windows.Forms.TextBox txtResponse;

        /// <summary>
        /// Button that clears the trace log.
        /// </summary>
        private System.Windows.Forms.Button buttonClear;

        /// <summary>
        /// Check box enabling the view log.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxView;

        /// <summary>
        /// Check box enabling the error log.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxError;

        /// <summary>
        /// Check box enabling the warning log.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxWarnings;

        /// <summary>
        /// Check box enabling the presenter log.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxPresenter;

        /// <summary>
        /// Check box enabling the card log.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCard;

        /// <summary>
        /// Check box enabling the device log.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxDevice;

        /// <summary>
        /// Button that saves the trace log to a file.
        /// </summary>
        private System.Windows.Forms.Button buttonSave;

        /// <summary>
        /// Class         ILogPresenter                -[MP]-   
        /// 
        /// Reference to the presenter of the 'Log'.
        /// </summary>
        private ILogPresenter myPresenter;
    #endregion

    #region ##### _On Load and Close Form Methods ##### 

        /// <summary>
        /// Name     Dispose                           -[M]-
        /// Release the used resources.
        /// </summary>
        /// <param name="disposing">
        /// if set to <c>true</c> [disposing].
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container is only disposed when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the form and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Name     InitializeComponent               -[M]-
        /// 
        /// Initialize the graphic elements.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogView));
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.checkBoxView = new System.Windows.Forms.CheckBox();
            this.checkBoxDevice = new System.Windows.Forms.CheckBox();
            this.checkBoxCard = new System.Windows.Forms.CheckBox();
            this.checkBoxPresenter = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnings = new System.Windows.Forms.CheckBox();
            this.checkBoxError = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.buttonSave);
            this.PanelBody.Controls.Add(this.checkBoxError);
            this.PanelBody.Controls.Add(this.checkBoxWarnings);
            this.PanelBody.Controls.Add(this.checkBoxPresenter);
            this.PanelBody.Controls.Add(this.checkBoxCard);
            this.PanelBody.Controls.Add(this.checkBoxDevice);
            this.PanelBody.Controls.Add(this.checkBoxView);
            this.PanelBody.Controls.Add(this.buttonClear);
            this.PanelBody.Controls.Add(this.txtResponse);
            this.PanelBody.Size = new System.Drawing.Size(610, 451);
            // 
            // txtResponse
            // 
            this.txtResponse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResponse.BackColor = System.Drawing.Color.White;
            this.txtResponse.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtResponse.Location = new System.Drawing.Point(12, 98);
            this.txtResponse.Multiline = true;
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.ReadOnly = true;
            this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResponse.Size = new System.Drawing.Size(586, 312);
            this.txtResponse.TabIndex = 4;
            this.txtResponse.WordWrap = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(442, 416);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 5;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // checkBoxView
            // 
            this.checkBoxView.AutoSize = true;
            this.checkBoxView.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxView.Location = new System.Drawing.Point(12, 6);
            this.checkBoxView.Name = "checkBoxView";
            this.checkBoxView.Size = new System.Drawing.Size(48, 17);
            this.checkBoxView.TabIndex = 6;
            this.checkBoxView.Text = "View";
            this.checkBoxView.UseVisualStyleBackColor = false;
            this.checkBoxView.CheckedChanged += new System.EventHandler(this.checkBoxView_CheckedChanged);
            // 
            // checkBoxDevice
            // 
            this.checkBoxDevice.AutoSize = true;
            this.checkBoxDevice.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDevice.Location = new System.Drawing.Point(12, 75);
            this.checkBoxDevice.Name = "checkBoxDevice";
            this.checkBoxDevice.Size = new System.Drawing.Size(58, 17);
            this.checkBoxDevice.TabIndex = 7;
            this.checkBoxDevice.Text = "Device";
            this.checkBoxDevice.UseVisualStyleBackColor = false;
            this.checkBoxDevice.CheckedChanged += new System.EventHandler(this.checkBoxDevice_CheckedChanged);
            // 
            // checkBoxCard
            // 
            this.checkBoxCard.AutoSize = true;
            this.checkBoxCard.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCard.Location = new System.Drawing.Point(12, 52);
            this.checkBoxCard.Name = "checkBoxCard";
            this.checkBoxCard.Size = new System.Drawing.Size(49, 17);
            this.checkBoxCard.TabIndex = 8;
            this.checkBoxCard.Text = "Card";
            this.checkBoxCard.UseVisualStyleBackColor = false;
            this.checkBoxCard.CheckedChanged += new System.EventHandler(this.checkBoxCard_CheckedChanged);
            // 
            // checkBoxPresenter
            // 
            this.checkBoxPresenter.AutoSize = true;
            this.checkBoxPresenter.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxPresenter.Location = new System.Drawing.Point(12, 29);
            this.checkBoxPresenter.Name = "checkBoxPresenter";
            this.checkBoxPresenter.Size = new System.Drawing.Size(73, 17);
            this.checkBoxPresenter.TabIndex = 9;
            this.checkBoxPresenter.Text = "Presenter";
            this.checkBoxPresenter.UseVisualStyleBackColor = false;
            this.checkBoxPresenter.CheckedChanged += new System.EventHandler(this.checkBoxPresenter_CheckedChanged);
            // 
            // checkBoxWarnings
            // 
            this.checkBoxWarnings.AutoSize = true;
            this.checkBoxWarnings.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxWarnings.Location = new System.Drawing.Point(142, 6);
            this.checkBoxWarnings.Name = "checkBoxWarnings";
            this.checkBoxWarnings.Size = new System.Drawing.Size(66, 17);
            this.checkBoxWarnings.TabIndex = 10;
            this.checkBoxWarnings.Text = "Warning";
            this.checkBoxWarnings.UseVisualStyleBackColor = false;
            this.checkBoxWarnings.CheckedChanged += new System.EventHandler(this.checkBoxWarnings_CheckedChanged);
            // 
            // checkBoxError
            // 
            this.checkBoxError.AutoSize = true;
            this.checkBoxError.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxError.Location = new System.Drawing.Point(142, 29);
            this.checkBoxError.Name = "checkBoxError";
            this.checkBoxError.Size = new System.Drawing.Size(55, 17);
            this.checkBoxError.TabIndex = 11;
            this.checkBoxError.Text = "Errors";
            this.checkBoxError.UseVisualStyleBackColor = false;
            this.checkBoxError.CheckedChanged += new System.EventHandler(this.checkBoxError_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(523, 416);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 12;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // LogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 479);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "LogView";
            this.Text = "Trace  Logs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);

        }
    #endregion

    #region ##### ADD PERSONAL MODIFICATIONS IN TAIL File ##### 
        #region ################ Personal Modifications ################

        /// <!--[M]-->
        /// <summary>
        /// Name     ToolTip                    -[TT]-
        /// 
        /// Initialize the tool tip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        /// <!--[M]-->
        /// <summary>
        /// Constructor Name     LogView         -[M]-
        /// 
        /// This is a constructor method.
        /// 
        /// Initialize the attributes and graphic elements of the form.
        /// </summary>
        /// <param name="presenter">
        /// Contains the reference to the presenter.
        /// </param>
        public LogView(ILogPresenter presenter)
        {
            // The presenter must be non-null and assigned before LoadTheme, which reads its theme
            // through PresenterCore.
            myPresenter = presenter;                                            // Reference to the presenter.

            // Must run before the three calls below, because they all use the controls created
            // here.
            InitializeComponent();                                              // Initialize the controls.
            // Overwrites the designer texts with localized strings, so the designer's texts such
            // as "Trace  Logs" never reach the user.
            SetLocalizableResources();                                          // Load the strings.
            SetToolTips();                                                      // Set the tool tips.
            // Runs last so the theme colours apply to the finished controls.
            LoadTheme();                                                        // Load the theme.
        }

        /// <!--[M]-->
        /// <summary>
        /// Name     SetLocalizableResources                        -[M]-
        /// 
        /// Set the strings.
        /// </summary>
        private void SetLocalizableResources()
        {
            this.Text = Resources.DebugViews.LogView_Title;
            checkBoxView.Text = Resources.DebugViews.LogView_CheckBox_View;
            checkBoxPresenter.Text = Resources.DebugViews.LogView_CheckBox_Presenter;
            checkBoxCard.Text = Resources.DebugViews.LogView_CheckBox_Card;
            checkBoxDevice.Text = Resources.DebugViews.LogView_CheckBox_Device;
            checkBoxWarnings.Text = Resources.DebugViews.LogView_CheckBox_Warnings;
            checkBoxError.Text = Resources.DebugViews.LogView_CheckBox_Errors;
            buttonClear.Text = Resources.DebugViews.LogView_Button_Clear;
            buttonSave.Text = Resources.DebugViews.LogView_Button_Save;
        }

        /// <!--[M]-->
        /// <summary>
        /// Name     LoadTheme                      -[M]-   -[U]-
        /// 
        /// Set the image and set the color in the forms.
        /// </summary>
        private void LoadTheme()
        {
            LoadThemeImages();
            // Colours are applied after images, so clearing the panel background image in
            // LoadThemeColors overrides whatever the image step set.
            LoadThemeColors();
        }

        /// <!--[M]-->
        /// <summary>
        /// Name     LoadThemeImages                -[M]-   -[U]-
        /// 
        /// Load the images of the theme.
        /// </summary>
        private void LoadThemeImages()
        {
            // Without a theme icon, the form keeps the icon loaded from its resources.
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null) 
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }
            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        /// <!--[M]-->
        /// <summary>
        /// Name     LoadThemeColors                -[M]-   -[U]-
        /// 
        /// Load the color of the theme.
        /// </summary>
        private void LoadThemeColors()
        {
            // A real background colour replaces the panel image. When the theme reports ColorNull,
            // the image stays.
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground !=
                myPresenter.PresenterCore.Theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }

            // Buttons and the text box are coloured one by one after the form.
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonClear);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonSave);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(txtResponse);
        }

        /// <!--[M]-->
        /// <summary>
        /// Name     SetToolTips                    -[M]-
        /// 
        /// Set the tool tips of the controls.
        /// </summary>
        private void SetToolTips()
        {

            /* TOOL TIPS CONFORM THE GUI STANDARD */

            ViewUtilities.SetToolTip(toolTip,
                checkBoxView,
                Resources.DebugViews.LogView_ToolTip_CheckBox_View);
            ViewUtilities.SetToolTip(toolTip,
                checkBoxPresenter,
                Resources.DebugViews.LogView_ToolTip_CheckBox_Presenter);
            ViewUtilities.SetToolTip(toolTip,
                checkBoxCard,
                Resources.DebugViews.LogView_ToolTip_CheckBox_Card);
            ViewUtilities.SetToolTip(toolTip,
                checkBoxDevice,
                Resources.DebugViews.LogView_ToolTip_CheckBox_Device);
            ViewUtilities.SetToolTip(toolTip,
                checkBoxWarnings,
                Resources.DebugViews.LogView_ToolTip_CheckBox_Warnings);
            ViewUtilities.SetToolTip(toolTip,
                checkBoxError,
                Resources.DebugViews.LogView_ToolTip_CheckBox_Errors);
            ViewUtilities.SetToolTip(toolTip,
                buttonClear,
                Resources.DebugViews.LogView_ToolTip_Button_Clear);
            ViewUtilities.SetToolTip(toolTip,
                buttonSave,
                Resources.DebugViews.LogView_ToolTip_Button_Save);
        }
        #endregion

        #region ##### _Interface Methods ##### 

        /// <!--[M]-->
        /// <summary>
        /// Class     ILogView         -[MRI]-
        /// Name      Start            -[M]-
        /// 
        /// Start the LogView, and bring to the front on the screen.
        /// </summary>
        public void Start()
        {
            Show();
            // Show alone does not restore a minimized window, so the state is reset to Normal
            // before bringing it forward.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            this.BringToFront();
        }

        public void AppendTxtOutput(string txt)
        {
            // Control.Invoke runs the append on the thread that owns the text box and blocks the
            // caller until it finishes, so log writers on other threads can call this. It throws
            // if the window handle does not exist yet or has been destroyed.
            txtResponse.Invoke(new SetStringFunction(appendTxtOutput), new object[] { txt });
        }

        // appendTxtOutput
        private void appendTxtOutput(string txt)
        {
            // AppendText moves the caret to the end, so the view scrolls to the newest entry.
            txtResponse.AppendText(txt);
        }

        public void SetTxtOutput(string txt)
        {
            // Replaces the whole log text, also marshalled to the UI thread and blocking the
            // caller.
            txtResponse.Invoke(new SetStringFunction(changeTxtOutput), new object[] { txt });
        }

        // changeTxtOutput
        private void changeTxtOutput(string txt)
        {
            // Assigning Text moves the caret back to the start, unlike appending.
            txtResponse.Text = txt;
        }

        /// <!--[M]-->
        /// <summary>
        /// Class     ILogView        -[MRI]-
        /// Name      Synchronize     -[M]-
        /// 
        /// Synchronize the view with information contained in the presenter.
        /// </summary>
        public void Synchronize()
        {
            // Runs DataUpdate on the UI thread. The caller waits until all six check boxes reflect
            // the presenter's flags.
            txtResponse.Invoke(new SetFunction(DataUpdate));
        }
        #endregion

        #region ##### _Synchronize Methods ##### 

        /// <!--[M]-->
        /// <summary>
        /// Name     Data Update              -[M]-
        /// 
        /// Update the form with the data available on the application.
        /// </summary>
        private void DataUpdate()
        {
            // Assigning Checked raises CheckedChanged only when the value actually changes. Each
            // change therefore calls the matching ClickCheckBox method, which passes the
            // presenter's own value back to it.
            checkBoxError.Checked = myPresenter.ErrorLog;
            checkBoxWarnings.Checked = myPresenter.WarningLog;
            checkBoxView.Checked = myPresenter.ViewLog;
            checkBoxPresenter.Checked = myPresenter.PresenterLog;
            checkBoxCard.Checked = myPresenter.CardLog;
            checkBoxDevice.Checked = myPresenter.DeviceLog;
        }
        #endregion

        #region ##### _Action User Methods ##### 

        /// <!--[M{D} U] -->
        /// <summary>
        /// Name     buttonSave_Click              -[M]-   -[U]-
        /// 
        /// Click event for button save object to file.
        /// Call the function on the presenter.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            Log.View("LogView Click Save");
            // With AddExtension and DefaultExt, a name typed without an extension gets ".txt"; for
            // example, "trace" becomes "trace.txt".
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            // The dialog rejects a folder path that does not exist before returning.
            dialog.CheckPathExists = true;
            dialog.DefaultExt = ".txt";
            dialog.Filter = "Text Documents (*.txt)|*.txt";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                myPresenter.ClickButtonSave(dialog.FileName);
            }
        }

        /// <!--[M{D} U] -->
        /// <summary>
        /// Name     buttonClear_Click             -[M]-   -[U]-
        /// 
        /// Click event for button clear trace log.
        /// Call the function on the presenter.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonClear();
        }

        private void LogView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The presenter is notified on every close. The close itself is never cancelled here.
            myPresenter.ClickButtonClose();
        }

        private void checkBoxView_CheckedChanged(object sender, EventArgs e)
        {
            // Fires both for user clicks and for changes made by DataUpdate.
            myPresenter.ClickCheckBoxView(checkBoxView.Checked);
        }

        private void checkBoxPresenter_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxPresenter(checkBoxPresenter.Checked);
        }

        private void checkBoxCard_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxCard(checkBoxCard.Checked);
        }

        private void checkBoxDevice_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxDevice(checkBoxDevice.Checked);
        }

        private void checkBoxWarnings_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxWarning(checkBoxWarnings.Checked);
        }

        private void checkBoxError_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxError(checkBoxError.Checked);
        }
    #endregion
        #endregion
    }
#endregion
}
