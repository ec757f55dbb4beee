/*
 * Shows and edits launch settings for three configurable buttons, each with a target executable,
 * arguments, a custom icon and an auto-launch flag. A radio button picks which of the three is
 * shown in the group box. Each edit, browse result or checkbox toggle goes straight to the
 * presenter along with all three radio states, so the presenter can store the value for the
 * selected button. Synchronize runs DataUpdate on the UI thread; it reads the selected button's
 * values back from the presenter into the controls and enables Apply only while the page is dirty.
 * The constructor needs the presenter before theming, and it localizes text before spacing the
 * auto-sized radio buttons.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
  public sealed class SettingsLaunchView : BlankPanel, ISettingsLaunchView, ISettingsSubView
  {
    #region Data Members

    private System.ComponentModel.IContainer components;
    private Label labelTarget;
    private TextBox textBoxExecutable;
    private Button buttonBrowseExecutables;
    private Label labelArguments;
    private TextBox textBoxArguments;
    private CheckBox checkBoxLaunch;
    private TextBox textBoxIcon;
    private Label labelCustomIcon;
    private Button buttonBrowseIcons;
    private GroupBox groupBoxButton;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private RadioButton radioButton3;
    private OpenFileDialog OFDBrowse;
    private Button buttonEmailClient;
    private Button buttonWebBrowser;
    private StatusStrip settingsViewStatusStrip;

    /// <summary>
    /// One tooltip instance shared by every control that SetToolTips registers.
    /// </summary>
    private ToolTip toolTip = new ToolTip();
    /// <summary>
    /// Also cast to ISettingsSubPresenter wherever the code needs the shared settings actions:
    /// theme, dirty flag, dismisser buttons and help.
    /// </summary>
    private ISettingsLaunchPresenter myPresenter;

    #endregion

    #region Properties

    public StatusStrip SettingsViewStatusStrip
    {
      get { return settingsViewStatusStrip; }
      set { settingsViewStatusStrip = value; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// The order of these calls matters. myPresenter must be set before LoadTheme, which reads the
    /// theme through it. Checking radioButton1 after InitializeComponent raises its CheckedChanged
    /// handler, but that handler only reports a button being unchecked, so the presenter is not
    /// called. Spacing runs after localization because the auto-sized widths depend on the
    /// translated text.
    /// </summary>
    public SettingsLaunchView(ISettingsLaunchPresenter presenter)
    {
      myPresenter = presenter;
      InitializeComponent();
      radioButton1.Checked = true;
      SetLocalizableResources();
      LoadTheme();
      SetRadioButtonSpacing();
      SetToolTips();
      AddEventHandlers();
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

    /// <summary>
    /// Designer layout and event wiring. The English Text values set here are replaced by
    /// SetLocalizableResources. Because the handlers are attached here, any later change to a
    /// control's value already reaches the presenter.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelTarget = new Label();
      this.textBoxExecutable = new TextBox();
      this.buttonBrowseExecutables = new Button();
      this.labelArguments = new Label();
      this.textBoxArguments = new TextBox();
      this.checkBoxLaunch = new CheckBox();
      this.textBoxIcon = new TextBox();
      this.labelCustomIcon = new Label();
      this.buttonBrowseIcons = new Button();
      this.groupBoxButton = new GroupBox();
      this.buttonEmailClient = new Button();
      this.buttonWebBrowser = new Button();
      this.radioButton1 = new RadioButton();
      this.radioButton2 = new RadioButton();
      this.radioButton3 = new RadioButton();
      this.groupBoxButton.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelTarget
      // 
      this.labelTarget.AutoSize = true;
      this.labelTarget.BackColor = Color.Transparent;
      this.labelTarget.Location = new Point(6, 16);
      this.labelTarget.Name = "labelTarget";
      this.labelTarget.Size = new Size(97, 13);
      this.labelTarget.TabIndex = 5;
      this.labelTarget.Text = "Target Executable:";
      // 
      // textBoxExecutable
      // 
      this.textBoxExecutable.Location = new Point(6, 32);
      this.textBoxExecutable.Name = "textBoxExecutable";
      this.textBoxExecutable.Size = new Size(464, 20);
      this.textBoxExecutable.TabIndex = 0;
      this.textBoxExecutable.TextChanged += new EventHandler(this.ChangedTextBoxExecutable);
      this.textBoxExecutable.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // buttonBrowseExecutables
      // 
      this.buttonBrowseExecutables.Location = new Point(384, 58);
      this.buttonBrowseExecutables.Name = "buttonBrowseExecutables";
      this.buttonBrowseExecutables.Size = new Size(86, 23);
      this.buttonBrowseExecutables.TabIndex = 3;
      this.buttonBrowseExecutables.Text = "Browse";
      this.buttonBrowseExecutables.UseVisualStyleBackColor = true;
      this.buttonBrowseExecutables.Click += new EventHandler(this.ClickButtonBrowse);
      this.buttonBrowseExecutables.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // labelArguments
      // 
      this.labelArguments.AutoSize = true;
      this.labelArguments.BackColor = Color.Transparent;
      this.labelArguments.Location = new Point(6, 84);
      this.labelArguments.Name = "labelArguments";
      this.labelArguments.Size = new Size(94, 13);
      this.labelArguments.TabIndex = 8;
      this.labelArguments.Text = "Target Arguments:";
      // 
      // textBoxArguments
      // 
      this.textBoxArguments.Location = new Point(6, 100);
      this.textBoxArguments.Name = "textBoxArguments";
      this.textBoxArguments.Size = new Size(464, 20);
      this.textBoxArguments.TabIndex = 4;
      this.textBoxArguments.TextChanged += new EventHandler(this.ChangedTextBoxArguments);
      this.textBoxArguments.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // checkBoxLaunch
      // 
      this.checkBoxLaunch.AutoSize = true;
      this.checkBoxLaunch.BackColor = Color.Transparent;
      this.checkBoxLaunch.Location = new Point(12, 303);
      this.checkBoxLaunch.Name = "checkBoxLaunch";
      this.checkBoxLaunch.Size = new Size(209, 17);
      this.checkBoxLaunch.TabIndex = 3;
      this.checkBoxLaunch.Text = "Launch automatically when connected";
      this.checkBoxLaunch.UseVisualStyleBackColor = false;
      this.checkBoxLaunch.CheckedChanged += new EventHandler(this.ClickCheckBoxLaunch);
      this.checkBoxLaunch.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // textBoxIcon
      // 
      this.textBoxIcon.Location = new Point(6, 181);
      this.textBoxIcon.Name = "textBoxIcon";
      this.textBoxIcon.Size = new Size(464, 20);
      this.textBoxIcon.TabIndex = 5;
      this.textBoxIcon.TextChanged += new EventHandler(this.ChangedTextBoxIcon);
      this.textBoxIcon.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // labelCustomIcon
      // 
      this.labelCustomIcon.AutoSize = true;
      this.labelCustomIcon.BackColor = Color.Transparent;
      this.labelCustomIcon.Location = new Point(6, 165);
      this.labelCustomIcon.Name = "labelCustomIcon";
      this.labelCustomIcon.Size = new Size(69, 13);
      this.labelCustomIcon.TabIndex = 11;
      this.labelCustomIcon.Text = "Custom Icon:";
      // 
      // buttonBrowseIcons
      // 
      this.buttonBrowseIcons.Location = new Point(384, 207);
      this.buttonBrowseIcons.Name = "buttonBrowseIcons";
      this.buttonBrowseIcons.Size = new Size(86, 23);
      this.buttonBrowseIcons.TabIndex = 6;
      this.buttonBrowseIcons.Text = "Browse";
      this.buttonBrowseIcons.UseVisualStyleBackColor = true;
      this.buttonBrowseIcons.Click += new EventHandler(this.ClickButtonIconBrowse);
      this.buttonBrowseIcons.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // groupBoxButton
      // 
      this.groupBoxButton.BackColor = Color.Transparent;
      this.groupBoxButton.Controls.Add(this.buttonEmailClient);
      this.groupBoxButton.Controls.Add(this.buttonWebBrowser);
      this.groupBoxButton.Controls.Add(this.textBoxExecutable);
      this.groupBoxButton.Controls.Add(this.buttonBrowseExecutables);
      this.groupBoxButton.Controls.Add(this.buttonBrowseIcons);
      this.groupBoxButton.Controls.Add(this.textBoxIcon);
      this.groupBoxButton.Controls.Add(this.textBoxArguments);
      this.groupBoxButton.Controls.Add(this.labelTarget);
      this.groupBoxButton.Controls.Add(this.labelArguments);
      this.groupBoxButton.Controls.Add(this.labelCustomIcon);
      this.groupBoxButton.Location = new Point(12, 61);
      this.groupBoxButton.Name = "groupBoxButton";
      this.groupBoxButton.Size = new Size(476, 236);
      this.groupBoxButton.TabIndex = 14;
      this.groupBoxButton.TabStop = false;
      this.groupBoxButton.Text = "Button 1";
      this.groupBoxButton.Enter += new EventHandler(this.groupBoxButton_Enter);
      // 
      // buttonEmailClient
      // 
      this.buttonEmailClient.Location = new Point(168, 58);
      this.buttonEmailClient.Name = "buttonEmailClient";
      this.buttonEmailClient.Size = new Size(118, 23);
      this.buttonEmailClient.TabIndex = 1;
      this.buttonEmailClient.Text = "Email";
      this.buttonEmailClient.UseVisualStyleBackColor = true;
      this.buttonEmailClient.Click += new EventHandler(this.buttonEmailClient_Click);
      // 
      // buttonWebBrowser
      // 
      this.buttonWebBrowser.Location = new Point(292, 58);
      this.buttonWebBrowser.Name = "buttonWebBrowser";
      this.buttonWebBrowser.Size = new Size(86, 23);
      this.buttonWebBrowser.TabIndex = 2;
      this.buttonWebBrowser.Text = "Web";
      this.buttonWebBrowser.UseVisualStyleBackColor = true;
      this.buttonWebBrowser.Click += new EventHandler(this.buttonWebBrowser_Click);
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.BackColor = Color.Transparent;
      this.radioButton1.Location = new Point(12, 38);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new Size(65, 17);
      this.radioButton1.TabIndex = 0;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "Button 1";
      this.radioButton1.UseVisualStyleBackColor = false;
      this.radioButton1.CheckedChanged += new EventHandler(this.CheckedChangedRadioButton1);
      this.radioButton1.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // radioButton2
      // 
      this.radioButton2.AutoSize = true;
      this.radioButton2.BackColor = Color.Transparent;
      this.radioButton2.Location = new Point(83, 38);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new Size(65, 17);
      this.radioButton2.TabIndex = 1;
      this.radioButton2.TabStop = true;
      this.radioButton2.Text = "Button 2";
      this.radioButton2.UseVisualStyleBackColor = false;
      this.radioButton2.CheckedChanged += new EventHandler(this.CheckedChangedRadioButton2);
      this.radioButton2.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // radioButton3
      // 
      this.radioButton3.AutoSize = true;
      this.radioButton3.BackColor = Color.Transparent;
      this.radioButton3.Location = new Point(154, 38);
      this.radioButton3.Name = "radioButton3";
      this.radioButton3.Size = new Size(65, 17);
      this.radioButton3.TabIndex = 2;
      this.radioButton3.TabStop = true;
      this.radioButton3.Text = "Button 3";
      this.radioButton3.UseVisualStyleBackColor = false;
      this.radioButton3.CheckedChanged += new EventHandler(this.CheckedChangedRadioButton3);
      this.radioButton3.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      // 
      // SettingsLaunchView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.ClientSize = new Size(500, 400);
      this.Controls.Add(this.radioButton3);
      this.Controls.Add(this.radioButton2);
      this.Controls.Add(this.radioButton1);
      this.Controls.Add(this.checkBoxLaunch);
      this.Controls.Add(this.groupBoxButton);
      this.Name = "SettingsLaunchView";
      this.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
      this.Controls.SetChildIndex(this.groupBoxButton, 0);
      this.Controls.SetChildIndex(this.checkBoxLaunch, 0);
      this.Controls.SetChildIndex(this.radioButton1, 0);
      this.Controls.SetChildIndex(this.radioButton2, 0);
      this.Controls.SetChildIndex(this.radioButton3, 0);
      this.groupBoxButton.ResumeLayout(false);
      this.groupBoxButton.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The group box title starts with the Button 1 text to match radioButton1, which the
    /// constructor checks. DataUpdate later retitles it for whichever button is selected.
    /// </summary>
    private void SetLocalizableResources()
    {
      //Title
      TextTitle.Text = SettingsViews.LaunchView_Title;

      //Radio buttons
      radioButton1.Text = SettingsViews.LaunchView_RadioButton_Button1;
      radioButton2.Text = SettingsViews.LaunchView_RadioButton_Button2;
      radioButton3.Text = SettingsViews.LaunchView_RadioButton_Button3;

      //GroupBox Button
      groupBoxButton.Text = SettingsViews.LaunchView_RadioButton_Button1;
      labelTarget.Text = SettingsViews.LaunchView_Label_TargetExecutable;
      labelArguments.Text = SettingsViews.LaunchView_Label_TargetArguments;
      labelCustomIcon.Text = SettingsViews.LaunchView_Label_CustomIcon;

      //CheckBox
      checkBoxLaunch.Text = SettingsViews.LaunchView_CheckBox_LauchAutomatically;

      //Buttons
      buttonBrowseExecutables.Text = SettingsViews.LaunchView_Button_Browse;
      buttonBrowseIcons.Text = SettingsViews.LaunchView_Button_Browse;
      buttonEmailClient.Text = SettingsViews.LaunchView_Button_EmailClient;
      buttonWebBrowser.Text = SettingsViews.LaunchView_Button_WebBrowser;
    }

    private void LoadTheme()
    {
      LoadThemeColors();
    }

    private void LoadThemeColors()
    {
      // Applies the theme to the panel as a whole through the base overload, then colours each
      // text box and button in the group box one by one.
      LoadTheme(((ISettingsSubPresenter)myPresenter).PresenterCore.Theme);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToTextBox(textBoxExecutable);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToTextBox(textBoxArguments);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToTextBox(textBoxIcon);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToButton(buttonEmailClient);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToButton(buttonWebBrowser);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToButton(buttonBrowseExecutables);
      ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToButton(buttonBrowseIcons);
    }

    /// <summary>
    /// Registers localized tooltips for every interactive control on the shared toolTip instance.
    /// </summary>
    private void SetToolTips()
    {
      //Radio Button tooltips
      ViewUtilities.SetToolTip(toolTip, radioButton1, SettingsViews.LaunchView_ToolTip_RadioButton_Button1);
      ViewUtilities.SetToolTip(toolTip, radioButton2, SettingsViews.LaunchView_ToolTip_RadioButton_Button2);
      ViewUtilities.SetToolTip(toolTip, radioButton3, SettingsViews.LaunchView_ToolTip_RadioButton_Button3);

      //Text Box tooltips
      ViewUtilities.SetToolTip(toolTip, textBoxExecutable, SettingsViews.LaunchView_ToolTip_TextBox_TargetExecutable);
      ViewUtilities.SetToolTip(toolTip, textBoxArguments, SettingsViews.LaunchView_ToolTip_TextBox_TargetArguments);
      ViewUtilities.SetToolTip(toolTip, textBoxIcon, SettingsViews.LaunchView_ToolTip_TextBox_CustomIcon);

      //Check Box tooltips
      ViewUtilities.SetToolTip(toolTip, checkBoxLaunch, SettingsViews.LaunchView_ToolTip_CheckBox_LauchAutomatically);

      //Button tooltips
      ViewUtilities.SetToolTip(toolTip, buttonBrowseExecutables, SettingsViews.LaunchView_ToolTip_Button_BrowseExecutables);
      ViewUtilities.SetToolTip(toolTip, buttonBrowseIcons, SettingsViews.LaunchView_ToolTip_Button_BrowseIcons);
      ViewUtilities.SetToolTip(toolTip, buttonEmailClient, SettingsViews.LaunchView_ToolTip_Button_EmailClient);
      ViewUtilities.SetToolTip(toolTip, buttonWebBrowser, SettingsViews.LaunchView_ToolTip_Button_WebBrowser);
    }

    private void AddEventHandlers()
    {
      // The Apply, Cancel, Ok and Help buttons belong to the base panel and are not wired in
      // InitializeComponent. Hooking them here lets F1 open help from those buttons too.
      ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
      ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
      ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
      ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
    }

    #endregion

    #region ISettingsLaunchView Members

    void ISettingsSubView.Start()
    {
      Show();
    }

    void ISettingsSubView.Stop()
    {
      Close();
    }

    void ISettingsSubView.Synchronize()
    {
      // Invoke on ButtonOk runs DataUpdate on the thread that owns the controls, so Synchronize
      // can be called from another thread.
      ButtonOk.Invoke(new SetFunction(DataUpdate));
    }

    /// <summary>
    /// Copies the presenter's values for the checked radio button into the controls. Each
    /// assignment that changes a control's value raises that control's change handler, so the
    /// values shown are passed back to the presenter for the same button.
    /// </summary>
    private void DataUpdate()
    {
      if (radioButton1.Checked)
      {
        // The presenter stores placeholder strings for the default browser and email client. These
        // are shown as localized names, and any other value is shown as the path itself.
        if (myPresenter.ExecutableBtn1 == "<Default Web Browser>")
        {
          textBoxExecutable.Text = MiscStrings.DefaultWebBrowser;
        }

        else if (myPresenter.ExecutableBtn1 == "<Default EMail Client>")
        {
          textBoxExecutable.Text = MiscStrings.DefaultEMailClient;
        }

        else
        {
          textBoxExecutable.Text = myPresenter.ExecutableBtn1;
        }
         
        textBoxIcon.Text = myPresenter.IconBtn1;
        textBoxArguments.Text = myPresenter.ArgsBtn1;
        checkBoxLaunch.Checked = myPresenter.AutoLaunchBtn1;
        groupBoxButton.Text = SettingsViews.LaunchView_RadioButton_Button1;
      }

      else if (radioButton2.Checked)
      {
        if (myPresenter.ExecutableBtn2 == "<Default Web Browser>")
        {
          textBoxExecutable.Text = MiscStrings.DefaultWebBrowser;
        }

        else if (myPresenter.ExecutableBtn2 == "<Default EMail Client>")
        {
          textBoxExecutable.Text = MiscStrings.DefaultEMailClient;
        }

        else
        {
          textBoxExecutable.Text = myPresenter.ExecutableBtn2;
        }

        textBoxIcon.Text = myPresenter.IconBtn2;
        textBoxArguments.Text = myPresenter.ArgsBtn2;
        checkBoxLaunch.Checked = myPresenter.AutoLaunchBtn2;
        groupBoxButton.Text = SettingsViews.LaunchView_RadioButton_Button2;
      }

      else if (radioButton3.Checked)
      {
        if (myPresenter.ExecutableBtn3 == "<Default Web Browser>")
        {
          textBoxExecutable.Text = MiscStrings.DefaultWebBrowser;
        }

        else if (myPresenter.ExecutableBtn3 == "<Default EMail Client>")
        {
          textBoxExecutable.Text = MiscStrings.DefaultEMailClient;
        }

        else
        {
          textBoxExecutable.Text = myPresenter.ExecutableBtn3;
        }

        textBoxIcon.Text = myPresenter.IconBtn3;
        textBoxArguments.Text = myPresenter.ArgsBtn3;
        checkBoxLaunch.Checked = myPresenter.AutoLaunchBtn3;
        groupBoxButton.Text = SettingsViews.LaunchView_RadioButton_Button3;
      }

      // This runs after the fields are filled, so the Apply state reflects any changes their
      // handlers just reported.
      EnableDisableDismisserButtons();
    }
    
    private void EnableDisableDismisserButtons()
    {
      // Apply is enabled exactly when the presenter reports unsaved changes.
      if (((ISettingsSubPresenter)myPresenter).PageIsDirty)
      {
        ButtonApply.Enabled = true;
      }
      else
      {
        ButtonApply.Enabled = false;
      }
    }

    #endregion

    /// <summary>
    /// Places each radio button right after the previous one, using its auto-sized width. For
    /// example, if radioButton1 has Left 12 and Width 65, radioButton2 moves to 77; if that one is
    /// also 65 wide, radioButton3 goes to 142.
    /// </summary>
    private void SetRadioButtonSpacing()
    {
      radioButton2.Left = radioButton1.Left + radioButton1.Width;
      radioButton3.Left = radioButton2.Left + radioButton2.Width;
    }
    
    /// <summary>
    /// Clearing raises the text and checkbox change handlers, so empty values and a false
    /// auto-launch flag are sent to the presenter for the selected button.
    /// </summary>
    private void ClearControlsAfterButtonClick()
    {
      textBoxExecutable.Text = String.Empty;
      textBoxArguments.Text = String.Empty;
      textBoxIcon.Text = String.Empty;
      checkBoxLaunch.Checked = false;
    }

    #region Button Event Handlers

    /// <summary>
    /// A new dialog is created on each click. Nothing changes if the user cancels. On OK, the
    /// fields are cleared first and then the chosen path is sent with the three radio states that
    /// identify the target button.
    /// </summary>
    public void ClickButtonBrowse(object sender, EventArgs e)
    {
      OFDBrowse = new OpenFileDialog();
      OFDBrowse.InitialDirectory = "c:\\";
      OFDBrowse.Filter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
      OFDBrowse.RestoreDirectory = true;
      OFDBrowse.Title = "Select Executable File";

      if (OFDBrowse.ShowDialog() == DialogResult.OK)
      {
        ClearControlsAfterButtonClick();
        string location = OFDBrowse.FileName;

        myPresenter.ClickButtonBrowse(location, radioButton1.Checked, radioButton2.Checked, radioButton3.Checked);
      }
    }

    /// <summary>
    /// Unlike the executable browse, this does not clear the other fields; only the icon path is
    /// sent to the presenter.
    /// </summary>
    public void ClickButtonIconBrowse(object sender, EventArgs e)
    {
      OFDBrowse = new OpenFileDialog();
      OFDBrowse.InitialDirectory = "c:\\";
      OFDBrowse.Filter = "Icon File (*.ico)|*.ico|All files (*.*)|*.*";
      OFDBrowse.FilterIndex = 1;
      OFDBrowse.RestoreDirectory = true;
      OFDBrowse.Title = "Select Icon File";

      if (OFDBrowse.ShowDialog() == DialogResult.OK)
      {
        string location = OFDBrowse.FileName;

        myPresenter.ClickButtonIconBrowse(location, radioButton1.Checked, radioButton2.Checked, radioButton3.Checked);
      }
    }

    #endregion

    #region CheckBox Event Handlers

    public void ClickCheckBoxLaunch(object sender, EventArgs e)
    {
      // Sends the new checked state for whichever button the radio states identify.
      myPresenter.ClickCheckBoxLaunch(checkBoxLaunch.Checked, radioButton1.Checked, radioButton2.Checked, radioButton3.Checked);
    }

    #endregion

    #region Text Box Event Handlers

    public void ChangedTextBoxIcon(object sender, EventArgs e)
    {
      // Typed icon text goes through the same presenter method as a browsed path, so both are
      // stored the same way.
      myPresenter.ClickButtonIconBrowse(textBoxIcon.Text, radioButton1.Checked, radioButton2.Checked, radioButton3.Checked);
    }

    public void ChangedTextBoxArguments(object sender, EventArgs e)
    {
      myPresenter.ChangedTextBoxArguments(textBoxArguments.Text, radioButton1.Checked, radioButton2.Checked, radioButton3.Checked);
    }

    public void ChangedTextBoxExecutable(object sender, EventArgs e)
    {
      // Typed or assigned executable text, including the localized default names, goes through the
      // same presenter method as a browsed file.
      myPresenter.ClickButtonBrowse(textBoxExecutable.Text, radioButton1.Checked, radioButton2.Checked, radioButton3.Checked);
    }

    #endregion

    #region RadioButton Event Handlers

    /// <summary>
    /// CheckedChanged fires both when a radio button is checked and when it is unchecked. Only the
    /// unchecking is reported, so a switch from Button 1 to Button 2 calls
    /// CheckedChangedRadioButton1 once and nothing for Button 2.
    /// </summary>
    public void CheckedChangedRadioButton1(object sender, EventArgs e)
    {
      if (!radioButton1.Checked)
      {
        myPresenter.CheckedChangedRadioButton1();
      }
    }

    public void CheckedChangedRadioButton2(object sender, EventArgs e)
    {
      if (!radioButton2.Checked)
      {
        myPresenter.CheckedChangedRadioButton2();
      }
    }

    public void CheckedChangedRadioButton3(object sender, EventArgs e)
    {
      if (!radioButton3.Checked)
      {
        myPresenter.CheckedChangedRadioButton3();
      }
    }

    #endregion

    public void groupBoxButton_Enter(object sender, EventArgs e)
    {

    }

    #region Dismisser Event Handlers
    /// <summary>
    /// Each dismisser handler notifies the presenter first and then lets the base panel do its own
    /// handling.
    /// </summary>
    public override void ClickButtonCancel(object sender, EventArgs e)
    {
      ((ISettingsSubPresenter)myPresenter).ClickButtonCancel();
      base.ClickButtonCancel(sender, e);
    }

    public override void ClickButtonOk(object sender, System.EventArgs e)
    {
      ((ISettingsSubPresenter)myPresenter).ClickButtonOk();
      base.ClickButtonOk(sender, e);
    }

    public override void ClickButtonApply(object sender, EventArgs e)
    {
      ((ISettingsSubPresenter)myPresenter).ClickButtonApply();
      base.ClickButtonApply(sender, e);
    }
    #endregion

    #region KeyPressed Event Handlers
    /// <summary>
    /// Handles the pressing of the Function Key F1 and launches help
    /// </summary>
    /// <param name="sender">The object class</param>
    /// <param name="e">The keyboard event data</param>
    private void OnKeyDownEvent(object sender, KeyEventArgs e)
    {
      // F1 from any control that has this handler opens the same help page as the Help button.
      if (e.KeyCode == Keys.F1)
      {
        ((ISettingsSubPresenter)myPresenter).ClickButtonHelp(this, "misc.htm");
      }
    }
    #endregion

    #region Help Event Handlers

    /// <summary>
    /// Does not call the base handler; help is shown only through the presenter.
    /// </summary>
    public override void ClickButtonHelp(object sender, EventArgs e)
    {
      ((ISettingsSubPresenter)myPresenter).ClickButtonHelp(this, "misc.htm");
    }
    #endregion

    /// <summary>
    /// Clears the fields, then puts the localized email client name into the executable box. Its
    /// change handler passes that name to the presenter.
    /// </summary>
    private void buttonEmailClient_Click(object sender, EventArgs e)
    {
      ClearControlsAfterButtonClick();
      textBoxExecutable.Text = MiscStrings.DefaultEMailClient;
    }

    /// <summary>
    /// Does the same for the default web browser name.
    /// </summary>
    private void buttonWebBrowser_Click(object sender, EventArgs e)
    {
      ClearControlsAfterButtonClick();
      textBoxExecutable.Text = MiscStrings.DefaultWebBrowser;
    }

  }
}
