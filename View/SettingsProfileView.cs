/*
 * A WinForms settings panel that lists connection profiles and lets the user pick, create, edit or
 * delete one, and edit its APN, user name, password and profile name. It keeps almost no profile
 * state itself: each input or click is passed straight to myPresenter. The presenter sends state
 * back through ISettingsSubView.Synchronize, which runs DataUpdate on the control's thread.
 * DataUpdate rebuilds visibility, enabled flags, list contents and field texts from presenter
 * properties. While DataUpdate refills the profile list it sets internalUserProfileSelect, so the
 * combo's change handler does not echo that selection back to the presenter.
 */
using System;
using System.Windows.Forms;


using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Presenter;


namespace Gardetix.TeldaLor.Pcsw.View
{
   /// <summary>
   /// Settings view for selecting and editing connection profiles.
   /// </summary>
   public sealed class SettingsProfileView : BlankPanel, ISettingsProfileView, ISettingsSubView
   {
      #region FIELDS
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label labelAccessPointName;
      private System.Windows.Forms.Label labelUsername;
      private System.Windows.Forms.Label labelPassword;
      private System.Windows.Forms.TextBox textBoxApn;
      private System.Windows.Forms.TextBox textBoxUsername;
      private System.Windows.Forms.TextBox textBoxPassword;
      private System.Windows.Forms.GroupBox groupBoxSettings;
      private System.Windows.Forms.Button buttonAdvanced;
      private System.Windows.Forms.ComboBox comboBoxUserProfiles;
      private System.Windows.Forms.Label labelProfileName;
      private System.Windows.Forms.TextBox textBoxProfileName;
      private System.Windows.Forms.Button buttonNew;
      private System.Windows.Forms.Button buttonEdit;
      private System.Windows.Forms.Button buttonDelete;
      private System.Windows.Forms.GroupBox groupBoxProfiles;
      private System.Windows.Forms.CheckBox checkBoxAutoConfigure;
      private System.Windows.Forms.Label labelCopyExistingProfile;
      private System.Windows.Forms.ComboBox comboBoxNetworkProfiles;
      private System.Windows.Forms.CheckBox checkBoxSavePassword;
      /// <summary>
      /// Receives every user action and supplies every value DataUpdate shows; it must be set
      /// before LoadTheme runs, because the theme is read from its PresenterCore.
      /// </summary>
      private ISettingsProfilePresenter myPresenter;
      #endregion

      #region CONSTRUCTORS
      /// <summary>
      /// The class Constructor.
      /// </summary>
      /// <param name="presenter">The presenter.</param>
      public SettingsProfileView(ISettingsProfilePresenter presenter)
      {
         // Stored first because LoadTheme reads myPresenter.PresenterCore.Theme;
         // InitializeComponent must run before the following steps, since each of them touches
         // controls it creates.
         myPresenter = presenter;
         InitializeComponent();
         // Limits typed user name and password to 40 characters; the designer code sets no
         // MaxLength on these boxes.
         textBoxUsername.MaxLength = 40;
         textBoxPassword.MaxLength = 40;
         // Localized texts replace the English defaults assigned in InitializeComponent, so this
         // call has to come after it.
         SetLocalizableResources();
         LoadTheme();
         SetToolTips();
		   // The designer code only wires this view's own controls; this step adds the base
		   // panel's Ok, Apply, Cancel and Help buttons to the F1 handling.
		   AddEventHandlers();
      }
      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Standard dispose pattern: the component container is released only on an explicit
         // Dispose, not from a finalizer.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the controls, places them in the "Active Profile" and "Profile Settings" group
      /// boxes, and hooks change and click handlers. Every interactive control also gets
      /// OnKeyDownEvent, so F1 opens help wherever focus is. The profile-name label and box and the
      /// copy-existing label start hidden; DataUpdate decides later what is shown.
      /// </summary>
      private void InitializeComponent()
      {
         this.labelAccessPointName = new System.Windows.Forms.Label();
         this.labelUsername = new System.Windows.Forms.Label();
         this.labelPassword = new System.Windows.Forms.Label();
         this.textBoxApn = new System.Windows.Forms.TextBox();
         this.textBoxUsername = new System.Windows.Forms.TextBox();
         this.textBoxPassword = new System.Windows.Forms.TextBox();
         this.groupBoxSettings = new System.Windows.Forms.GroupBox();
         this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
         this.buttonAdvanced = new System.Windows.Forms.Button();
         this.textBoxProfileName = new System.Windows.Forms.TextBox();
         this.labelProfileName = new System.Windows.Forms.Label();
         this.comboBoxUserProfiles = new System.Windows.Forms.ComboBox();
         this.buttonNew = new System.Windows.Forms.Button();
         this.buttonEdit = new System.Windows.Forms.Button();
         this.buttonDelete = new System.Windows.Forms.Button();
         this.groupBoxProfiles = new System.Windows.Forms.GroupBox();
         this.checkBoxAutoConfigure = new System.Windows.Forms.CheckBox();
         this.labelCopyExistingProfile = new System.Windows.Forms.Label();
         this.comboBoxNetworkProfiles = new System.Windows.Forms.ComboBox();
         this.groupBoxSettings.SuspendLayout();
         this.groupBoxProfiles.SuspendLayout();
         this.SuspendLayout();
         // 
         // labelAccessPointName
         // 
         this.labelAccessPointName.AutoSize = true;
         this.labelAccessPointName.BackColor = System.Drawing.Color.Transparent;
         this.labelAccessPointName.Location = new System.Drawing.Point(6, 48);
         this.labelAccessPointName.Name = "labelAccessPointName";
         this.labelAccessPointName.Size = new System.Drawing.Size(103, 13);
         this.labelAccessPointName.TabIndex = 4;
         this.labelAccessPointName.Text = "Access Point Name:";
         // 
         // labelUsername
         // 
         this.labelUsername.AutoSize = true;
         this.labelUsername.BackColor = System.Drawing.Color.Transparent;
         this.labelUsername.Location = new System.Drawing.Point(6, 74);
         this.labelUsername.Name = "labelUsername";
         this.labelUsername.Size = new System.Drawing.Size(58, 13);
         this.labelUsername.TabIndex = 5;
         this.labelUsername.Text = "Username:";
         // 
         // labelPassword
         // 
         this.labelPassword.AutoSize = true;
         this.labelPassword.BackColor = System.Drawing.Color.Transparent;
         this.labelPassword.Location = new System.Drawing.Point(6, 100);
         this.labelPassword.Name = "labelPassword";
         this.labelPassword.Size = new System.Drawing.Size(56, 13);
         this.labelPassword.TabIndex = 6;
         this.labelPassword.Text = "Password:";
         // 
         // textBoxApn
         // 
         this.textBoxApn.Location = new System.Drawing.Point(233, 45);
         this.textBoxApn.Name = "textBoxApn";
         this.textBoxApn.Size = new System.Drawing.Size(237, 20);
         this.textBoxApn.TabIndex = 1;
         this.textBoxApn.TextChanged += new System.EventHandler(this.ChangeTextBoxApn);
         this.textBoxApn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // textBoxUsername
         // 
         this.textBoxUsername.Location = new System.Drawing.Point(233, 71);
         this.textBoxUsername.Name = "textBoxUsername";
         this.textBoxUsername.Size = new System.Drawing.Size(237, 20);
         this.textBoxUsername.TabIndex = 2;
         this.textBoxUsername.TextChanged += new System.EventHandler(this.ChangeTextBoxUsername);
         this.textBoxUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // textBoxPassword
         // 
         this.textBoxPassword.Location = new System.Drawing.Point(233, 97);
         this.textBoxPassword.Name = "textBoxPassword";
         this.textBoxPassword.PasswordChar = '*';
         this.textBoxPassword.Size = new System.Drawing.Size(237, 20);
         this.textBoxPassword.TabIndex = 3;
         this.textBoxPassword.TextChanged += new System.EventHandler(this.ChangeTextBoxPassword);
         this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // groupBoxSettings
         // 
         this.groupBoxSettings.BackColor = System.Drawing.Color.Transparent;
         this.groupBoxSettings.Controls.Add(this.checkBoxSavePassword);
         this.groupBoxSettings.Controls.Add(this.buttonAdvanced);
         this.groupBoxSettings.Controls.Add(this.textBoxApn);
         this.groupBoxSettings.Controls.Add(this.textBoxUsername);
         this.groupBoxSettings.Controls.Add(this.textBoxProfileName);
         this.groupBoxSettings.Controls.Add(this.labelProfileName);
         this.groupBoxSettings.Controls.Add(this.textBoxPassword);
         this.groupBoxSettings.Controls.Add(this.labelAccessPointName);
         this.groupBoxSettings.Controls.Add(this.labelUsername);
         this.groupBoxSettings.Controls.Add(this.labelPassword);
         this.groupBoxSettings.Location = new System.Drawing.Point(12, 173);
         this.groupBoxSettings.Name = "groupBoxSettings";
         this.groupBoxSettings.Size = new System.Drawing.Size(476, 186);
         this.groupBoxSettings.TabIndex = 0;
         this.groupBoxSettings.TabStop = false;
         this.groupBoxSettings.Text = "Profile Settings";
         // 
         // checkBoxSavePassword
         // 
         this.checkBoxSavePassword.AutoSize = true;
         this.checkBoxSavePassword.Location = new System.Drawing.Point(233, 123);
         this.checkBoxSavePassword.Name = "checkBoxSavePassword";
         this.checkBoxSavePassword.Size = new System.Drawing.Size(100, 17);
         this.checkBoxSavePassword.TabIndex = 7;
         this.checkBoxSavePassword.Text = "Save Password";
         this.checkBoxSavePassword.UseVisualStyleBackColor = true;
         this.checkBoxSavePassword.CheckedChanged += new System.EventHandler(this.checkBoxSavePassword_CheckedChanged);
         // 
         // buttonAdvanced
         // 
         this.buttonAdvanced.Location = new System.Drawing.Point(354, 157);
         this.buttonAdvanced.Name = "buttonAdvanced";
         this.buttonAdvanced.Size = new System.Drawing.Size(116, 23);
         this.buttonAdvanced.TabIndex = 0;
         this.buttonAdvanced.Text = "Advanced";
         this.buttonAdvanced.UseVisualStyleBackColor = true;
         this.buttonAdvanced.Click += new System.EventHandler(this.ClickButtonAdvanced);
         this.buttonAdvanced.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // textBoxProfileName
         // 
         this.textBoxProfileName.Location = new System.Drawing.Point(233, 19);
         this.textBoxProfileName.Name = "textBoxProfileName";
         this.textBoxProfileName.Size = new System.Drawing.Size(237, 20);
         this.textBoxProfileName.TabIndex = 0;
         this.textBoxProfileName.Visible = false;
         this.textBoxProfileName.TextChanged += new System.EventHandler(this.ChangeTextBoxProfileName);
         this.textBoxProfileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // labelProfileName
         // 
         this.labelProfileName.AutoSize = true;
         this.labelProfileName.BackColor = System.Drawing.Color.Transparent;
         this.labelProfileName.Location = new System.Drawing.Point(6, 22);
         this.labelProfileName.Name = "labelProfileName";
         this.labelProfileName.Size = new System.Drawing.Size(70, 13);
         this.labelProfileName.TabIndex = 5;
         this.labelProfileName.Text = "Profile Name:";
         this.labelProfileName.Visible = false;
         // 
         // comboBoxUserProfiles
         // 
         this.comboBoxUserProfiles.FormattingEnabled = true;
         this.comboBoxUserProfiles.Location = new System.Drawing.Point(9, 19);
         this.comboBoxUserProfiles.MaxDropDownItems = 15;
         this.comboBoxUserProfiles.Name = "comboBoxUserProfiles";
         this.comboBoxUserProfiles.Size = new System.Drawing.Size(461, 21);
         this.comboBoxUserProfiles.Sorted = true;
         this.comboBoxUserProfiles.TabIndex = 8;
         this.comboBoxUserProfiles.SelectedIndexChanged += new System.EventHandler(this.ChangeComboBoxUserProfiles);
         this.comboBoxUserProfiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // buttonNew
         // 
         this.buttonNew.BackColor = System.Drawing.Color.Transparent;
         this.buttonNew.Location = new System.Drawing.Point(233, 46);
         this.buttonNew.Name = "buttonNew";
         this.buttonNew.Size = new System.Drawing.Size(75, 23);
         this.buttonNew.TabIndex = 0;
         this.buttonNew.Text = "New";
         this.buttonNew.UseVisualStyleBackColor = false;
         this.buttonNew.Click += new System.EventHandler(this.ClickButtonNew);
         this.buttonNew.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // buttonEdit
         // 
         this.buttonEdit.BackColor = System.Drawing.Color.Transparent;
         this.buttonEdit.Location = new System.Drawing.Point(314, 46);
         this.buttonEdit.Name = "buttonEdit";
         this.buttonEdit.Size = new System.Drawing.Size(75, 23);
         this.buttonEdit.TabIndex = 1;
         this.buttonEdit.Text = "Edit";
         this.buttonEdit.UseVisualStyleBackColor = false;
         this.buttonEdit.Click += new System.EventHandler(this.ClickButtonEdit);
         this.buttonEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // buttonDelete
         // 
         this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
         this.buttonDelete.Location = new System.Drawing.Point(395, 46);
         this.buttonDelete.Name = "buttonDelete";
         this.buttonDelete.Size = new System.Drawing.Size(75, 23);
         this.buttonDelete.TabIndex = 9;
         this.buttonDelete.Text = "Delete";
         this.buttonDelete.UseVisualStyleBackColor = false;
         this.buttonDelete.Click += new System.EventHandler(this.ClickButtonDelete);
         this.buttonDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // groupBoxProfiles
         // 
         this.groupBoxProfiles.BackColor = System.Drawing.Color.Transparent;
         this.groupBoxProfiles.Controls.Add(this.buttonNew);
         this.groupBoxProfiles.Controls.Add(this.buttonEdit);
         this.groupBoxProfiles.Controls.Add(this.buttonDelete);
         this.groupBoxProfiles.Controls.Add(this.comboBoxUserProfiles);
         this.groupBoxProfiles.Location = new System.Drawing.Point(12, 61);
         this.groupBoxProfiles.Name = "groupBoxProfiles";
         this.groupBoxProfiles.Size = new System.Drawing.Size(476, 79);
         this.groupBoxProfiles.TabIndex = 10;
         this.groupBoxProfiles.TabStop = false;
         this.groupBoxProfiles.Text = "Active Profile";
         // 
         // checkBoxAutoConfigure
         // 
         this.checkBoxAutoConfigure.BackColor = System.Drawing.Color.Transparent;
         this.checkBoxAutoConfigure.Location = new System.Drawing.Point(12, 38);
         this.checkBoxAutoConfigure.Name = "checkBoxAutoConfigure";
         this.checkBoxAutoConfigure.Size = new System.Drawing.Size(470, 17);
         this.checkBoxAutoConfigure.TabIndex = 11;
         this.checkBoxAutoConfigure.Text = "Let Wireless Manager Choose the Connection Profile";
         this.checkBoxAutoConfigure.UseVisualStyleBackColor = false;
         this.checkBoxAutoConfigure.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ClickCheckBoxAutoConfigure);
         this.checkBoxAutoConfigure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // labelCopyExistingProfile
         // 
         this.labelCopyExistingProfile.AutoSize = true;
         this.labelCopyExistingProfile.BackColor = System.Drawing.Color.Transparent;
         this.labelCopyExistingProfile.Location = new System.Drawing.Point(18, 149);
         this.labelCopyExistingProfile.Name = "labelCopyExistingProfile";
         this.labelCopyExistingProfile.Size = new System.Drawing.Size(105, 13);
         this.labelCopyExistingProfile.TabIndex = 7;
         this.labelCopyExistingProfile.Text = "Copy Existing Profile:";
         this.labelCopyExistingProfile.Visible = false;
         // 
         // comboBoxNetworkProfiles
         // 
         this.comboBoxNetworkProfiles.FormattingEnabled = true;
         this.comboBoxNetworkProfiles.Location = new System.Drawing.Point(245, 146);
         this.comboBoxNetworkProfiles.MaxDropDownItems = 15;
         this.comboBoxNetworkProfiles.Name = "comboBoxNetworkProfiles";
         this.comboBoxNetworkProfiles.Size = new System.Drawing.Size(237, 21);
         this.comboBoxNetworkProfiles.TabIndex = 12;
         this.comboBoxNetworkProfiles.SelectedIndexChanged += new System.EventHandler(this.ChangeComboBoxNetworkProfiles);
         this.comboBoxNetworkProfiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         // 
         // SettingsProfileView
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.ClientSize = new System.Drawing.Size(500, 400);
         this.Controls.Add(this.comboBoxNetworkProfiles);
         this.Controls.Add(this.checkBoxAutoConfigure);
         this.Controls.Add(this.labelCopyExistingProfile);
         this.Controls.Add(this.groupBoxSettings);
         this.Controls.Add(this.groupBoxProfiles);
         this.Name = "SettingsProfileView";
         this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         this.Controls.SetChildIndex(this.groupBoxProfiles, 0);
         this.Controls.SetChildIndex(this.groupBoxSettings, 0);
         this.Controls.SetChildIndex(this.labelCopyExistingProfile, 0);
         this.Controls.SetChildIndex(this.checkBoxAutoConfigure, 0);
         this.Controls.SetChildIndex(this.comboBoxNetworkProfiles, 0);
         this.groupBoxSettings.ResumeLayout(false);
         this.groupBoxSettings.PerformLayout();
         this.groupBoxProfiles.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      #region INITIALIZATION

      /// <summary>
      /// Sets localizable resources for this class.
      /// </summary>
      private void SetLocalizableResources()
      {
         // TextTitle is a member of the BlankPanel base, not a control created in this class.
         TextTitle.Text = Resources.SettingsViews.ProfileView_Title;

         checkBoxAutoConfigure.Text  = Resources.SettingsViews.ProfileView_CheckBox_LetWirelessManagerChooseProfile;
         groupBoxProfiles.Text       = Resources.SettingsViews.ProfileView_GroupBox_ActiveProfile;
         groupBoxSettings.Text       = Resources.SettingsViews.ProfileView_GroupBox_ProfileSettings;
         labelCopyExistingProfile.Text      = Resources.SettingsViews.ProfileView_Label_CopyExistingProfile;
         labelProfileName.Text       = Resources.SettingsViews.ProfileView_Label_ProfileName;
         labelAccessPointName.Text   = Resources.SettingsViews.ProfileView_Label_AccessPointName;
         labelUsername.Text          = Resources.SettingsViews.ProfileView_Label_Username;
         labelPassword.Text          = Resources.SettingsViews.ProfileView_Label_Password;
         
         buttonNew.Text              = Resources.SettingsViews.ProfileView_Button_New;
         buttonEdit.Text             = Resources.SettingsViews.ProfileView_Button_Edit;
         buttonDelete.Text           = Resources.SettingsViews.ProfileView_Button_Delete;
         buttonAdvanced.Text         = Resources.SettingsViews.ProfileView_Button_Advanced;
         checkBoxSavePassword.Text   = Resources.SettingsViews.ProfileView_CheckBox_SavePassword;
      }

      #region StatusStrip Handling
      /// <summary>
      /// Plain storage for a status strip supplied from outside; nothing in this class reads it.
      /// </summary>
      private StatusStrip settingsViewStatusStrip;

      public StatusStrip SettingsViewStatusStrip
      {
         get { return settingsViewStatusStrip; }
         set { settingsViewStatusStrip = value; }
      }
      #endregion

      private void LoadTheme()
      {
         LoadThemeColors();
      }

      private void LoadThemeColors()
      {
         // The one-argument LoadTheme themes the panel itself; the calls below add theme colours
         // to the combos, text boxes and buttons only, leaving labels, group boxes and check boxes
         // as the panel theme leaves them.
         this.LoadTheme(myPresenter.PresenterCore.Theme);
         myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxUserProfiles);
         myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxNetworkProfiles);
         myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxProfileName);
         myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxApn);
         myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxUsername);
         myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxPassword);
         myPresenter.PresenterCore.Theme.AddColorToButton(buttonNew);
         myPresenter.PresenterCore.Theme.AddColorToButton(buttonEdit);
         myPresenter.PresenterCore.Theme.AddColorToButton(buttonDelete);
         myPresenter.PresenterCore.Theme.AddColorToButton(buttonAdvanced);
      }

      /// <summary>
      /// One ToolTip instance serves all the controls registered in SetToolTips.
      /// </summary>
      private ToolTip toolTip = new ToolTip();

      /// <summary>
      /// Sets tool tips for the controls.
      /// </summary>
      private void SetToolTips()
      {
         ViewUtilities.SetToolTip(toolTip, this.checkBoxAutoConfigure, Resources.SettingsViews.ProfileView_ToolTip_CheckBox_LetWirelessManagerChooseProfile);
         ViewUtilities.SetToolTip(toolTip, this.checkBoxSavePassword, Resources.SettingsViews.ProfileView_ToolTip_CheckBox_SavePassword);
         ViewUtilities.SetToolTip(toolTip, this.buttonNew,     Resources.SettingsViews.ProfileView_ToolTip_Button_New);
         ViewUtilities.SetToolTip(toolTip, this.buttonEdit,    Resources.SettingsViews.ProfileView_ToolTip_Button_Edit);
         ViewUtilities.SetToolTip(toolTip, this.buttonDelete,  Resources.SettingsViews.ProfileView_ToolTip_Button_Delete);
         ViewUtilities.SetToolTip(toolTip, this.buttonAdvanced, Resources.SettingsViews.ProfileView_ToolTip_Button_Advanced);
         ViewUtilities.SetToolTip(toolTip, this.comboBoxUserProfiles,  Resources.SettingsViews.ProfileView_ToolTip_CombBox_ActiveProfile);
         ViewUtilities.SetToolTip(toolTip, this.comboBoxNetworkProfiles, Resources.SettingsViews.ProfileView_ToolTip_CombBox_CopyExistingProfile);
         ViewUtilities.SetToolTip(toolTip, this.textBoxProfileName,    Resources.SettingsViews.ProfileView_ToolTip_TextBox_ProfileName);
         ViewUtilities.SetToolTip(toolTip, this.textBoxApn,      Resources.SettingsViews.ProfileView_ToolTip_TextBox_AccessPointName);
         ViewUtilities.SetToolTip(toolTip, this.textBoxUsername, Resources.SettingsViews.ProfileView_ToolTip_TextBox_Username);
         ViewUtilities.SetToolTip(toolTip, this.textBoxPassword, Resources.SettingsViews.ProfileView_ToolTip_TextBox_Password);
      }

      /// <summary>
      /// Prepares this view to be used.
      /// </summary>
      void ISettingsSubView.Start()
      {
         Show();
      }

      /// <summary>
      /// Releases all resourses held by this view.
      /// </summary>
      void ISettingsSubView.Stop()
      {
         Close();
      }

      /// <summary>
      /// Synchronizes the status of the view according to the status of the internal control variables.
      /// </summary>
      void ISettingsSubView.Synchronize()
      {
         // Invoke needs a window handle, so Synchronize does nothing until the control has been
         // created; presenter changes made before then only appear on a later Synchronize.
         if (this.Created)
         {
             // Invoke marshals DataUpdate onto the thread that owns the controls and waits for it
             // to finish, so Synchronize returns only after the view is updated.
             labelProfileName.Invoke(new SetFunction(this.DataUpdate));
         }
      }

      /// <summary>
      /// Rebuilds the whole view from presenter state on every call; no previous control state is
      /// kept except what the presenter reports.
      /// </summary>
      private void DataUpdate()
      {
         checkBoxAutoConfigure.Checked       = myPresenter.AutoConfigure;	
         checkBoxAutoConfigure.Enabled       = myPresenter.AutoConfigureEnabled;	
         // With automatic selection on, the whole "Active Profile" box is hidden and the user
         // cannot pick a profile by hand.
         groupBoxProfiles.Visible            = !myPresenter.AutoConfigure;	
         comboBoxUserProfiles.Visible         = !myPresenter.AutoConfigure;   
	  
         // Editing fields appear only in edit mode with manual selection: Editing true and
         // AutoConfigure false shows them, and AutoConfigure true hides them even while editing.
         bool editingAndUserConfigure        = myPresenter.Editing && !myPresenter.AutoConfigure;
         textBoxApn.Visible                  = editingAndUserConfigure;
         textBoxUsername.Visible             = editingAndUserConfigure;
         textBoxPassword.Visible             = editingAndUserConfigure;
         labelAccessPointName.Visible        = editingAndUserConfigure;	
         labelUsername.Visible               = editingAndUserConfigure;	
         labelPassword.Visible               = editingAndUserConfigure;	      
         groupBoxSettings.Visible            = editingAndUserConfigure;	      
         labelProfileName.Visible            = editingAndUserConfigure;	      
         textBoxProfileName.Visible          = editingAndUserConfigure;	      

         // Edit and Delete need a valid primary profile to act on; both follow the same presenter
         // flag.
         buttonEdit.Enabled                  = myPresenter.IsPrimaryUserProfileValid;	   
         buttonDelete.Enabled                = myPresenter.IsPrimaryUserProfileValid;	   
         buttonAdvanced.Visible              = editingAndUserConfigure;
         // Apply starts from IsEditProfileValid here, but EnableDisableDismisserButtons at the end
         // of this method can change it again.
         ButtonApply.Enabled                 = myPresenter.IsEditProfileValid;	
         ButtonOk.Enabled                    = myPresenter.IsEditProfileValid;	
         comboBoxNetworkProfiles.Visible     = editingAndUserConfigure;
         labelCopyExistingProfile.Visible    = editingAndUserConfigure;

         // The list is cleared and refilled on every update, so items come only from the
         // presenter's UserProfileList; the combo's Sorted flag orders them.
         comboBoxUserProfiles.Items.Clear();
         comboBoxUserProfiles.Items.AddRange(myPresenter.UserProfileList);
         // Setting Text below can raise SelectedIndexChanged; with this flag true,
         // ChangeComboBoxUserProfiles ignores that event.
         internalUserProfileSelect = true;

         // A null or empty primary name falls back to showing ActiveProfile; otherwise the primary
         // name is shown.
         if (string.IsNullOrEmpty(myPresenter.PrimaryUserProfileName))
         {
             comboBoxUserProfiles.Text = myPresenter.ActiveProfile;
         }
         else
             comboBoxUserProfiles.Text = myPresenter.PrimaryUserProfileName;

         internalUserProfileSelect = false;

		   // Setting these texts can raise TextChanged and SelectedIndexChanged, and their
		   // handlers send the same values back to the presenter through SetText and Select calls.
		   comboBoxNetworkProfiles.Items.Clear();
		   comboBoxNetworkProfiles.Items.AddRange(myPresenter.NetworkProfileList);
		   comboBoxNetworkProfiles.Text        = myPresenter.NetworkProfile.Name;
		   textBoxApn.Text                     = myPresenter.EditProfile.Apn;
		   textBoxUsername.Text                = myPresenter.EditProfile.UserName;
         textBoxPassword.Text                = myPresenter.EditProfile.Password;
		   textBoxProfileName.Text             = myPresenter.EditProfile.Name;
         checkBoxSavePassword.Checked        = myPresenter.EditProfile.SavePassword;

		   // Password entry is possible only while SavePassword is set; the label is dimmed to
		   // match.
		   textBoxPassword.Enabled             = myPresenter.EditProfile.SavePassword;
         labelPassword.Enabled               = myPresenter.EditProfile.SavePassword;
         
         // When the password is not saved, the box is blanked; this can raise
         // ChangeTextBoxPassword, which passes an empty string to the presenter.
         if(!myPresenter.EditProfile.SavePassword)
         {
            textBoxPassword.Text             = string.Empty;
         }

         // Runs last so its Apply decision overrides the value set from IsEditProfileValid above.
         EnableDisableDismisserButtons();	
      }

      /// <summary>
      /// Shows a modal Yes/No question box and returns the user's answer; acting on it is left to
      /// the caller.
      /// </summary>
      public DialogResult PopupConfirmDeleteMessage(string message)
      {
         return MessageBox.Show(
            message,
            Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.MessageBoxCaption_ConfirmAction,
             MessageBoxButtons.YesNo,
             MessageBoxIcon.Question);
      }

      private void AddEventHandlers()
      {
         this.ButtonApply.KeyDown  += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         this.ButtonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         this.ButtonOk.KeyDown     += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
         this.ButtonHelp.KeyDown   += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
      }

      #endregion
      /// <summary>
      /// Enables or disables the Apply and OK buttons.
      /// </summary>
      private void EnableDisableDismisserButtons()
      {
         // Not dirty: Apply is always disabled. Dirty with a non-blank trimmed profile name: Apply
         // is enabled. Dirty with a blank name such as "  ": Apply keeps whatever state it already
         // had. Ok is not changed here.
         if(myPresenter.PageIsDirty == true)
         {
            if(textBoxProfileName.Text.Trim() != "")
               ButtonApply.Enabled = true;
         }
         else
         {
            ButtonApply.Enabled = false;
         }
      }

      #region CLICK BUTTON FUNCTIONS

      public void ClickButtonAdvanced(object sender, System.EventArgs e)
      {
         myPresenter.ClickButtonAdvance();
      }

      public override void ClickButtonCancel(object sender, System.EventArgs e)
      {
         myPresenter.ClickButtonCancel();
      }

      /// <summary>
      /// The combo text is sent to the presenter first, so a profile name typed or picked just
      /// before clicking is taken into account. Ok is forwarded directly if auto selection is
      /// checked, the presenter now has a primary name, or the copy combo is visible. Otherwise a
      /// non-blank combo text triggers ClickedWithNoProfile before Ok; blank text does nothing.
      /// </summary>
      public override void ClickButtonOk(object sender, System.EventArgs e)
      {
         myPresenter.SelectPrimaryUserProfile(comboBoxUserProfiles.Text);
         if((checkBoxAutoConfigure.Checked == true) || !string.IsNullOrEmpty(myPresenter.PrimaryUserProfileName) || (comboBoxNetworkProfiles.Visible == true)) //only ADD/EDIT have a visible NetworkComboBox
         {
            myPresenter.ClickButtonOk();
         }
         else if(comboBoxUserProfiles.Text.Trim() != "")
         {
         	myPresenter.ClickedWithNoProfile();
            myPresenter.ClickButtonOk();
         }
      }

      /// <summary>
      /// Same three-way decision as ClickButtonOk, ending in the presenter's Apply handling instead
      /// of Ok.
      /// </summary>
      public override void ClickButtonApply(object sender, System.EventArgs e)
      {
         myPresenter.SelectPrimaryUserProfile(comboBoxUserProfiles.Text);
         if((checkBoxAutoConfigure.Checked == true) || !string.IsNullOrEmpty(myPresenter.PrimaryUserProfileName) || (comboBoxNetworkProfiles.Visible == true)) //only ADD/EDIT have a visible NetworkComboBox
         {
            myPresenter.ClickButtonApply();
         }
         else if(comboBoxUserProfiles.Text.Trim() != "")
         {
         	myPresenter.ClickedWithNoProfile();
            myPresenter.ClickButtonApply();
         }
      }

      #endregion

      #region CHANGE TEXT BOX FUNCTIONS

      public void ChangeTextBoxApn(object sender, System.EventArgs e)
      {
         myPresenter.SetTextApn(textBoxApn.Text);
      }

      public void ChangeTextBoxUsername(object sender, System.EventArgs e)
      {
         myPresenter.SetTextUserName(textBoxUsername.Text);
      }

      public void ChangeTextBoxPassword(object sender, System.EventArgs e)
      {
         myPresenter.SetTextPassword(textBoxPassword.Text);
      }

      /// <summary>
      /// Only selections made by the user reach the presenter; changes raised while DataUpdate sets
      /// the text are skipped through internalUserProfileSelect.
      /// </summary>
      public void ChangeComboBoxUserProfiles(object sender, System.EventArgs e)
      {
		   if(internalUserProfileSelect == false)
		   {
			   myPresenter.SelectPrimaryUserProfile(comboBoxUserProfiles.Text);
			   // Apply is updated at once here rather than waiting for the next Synchronize.
			   EnableDisableDismisserButtons();
		   }
      }

      public void ChangeComboBoxNetworkProfiles(object sender, System.EventArgs e)
      {
         myPresenter.SelectNetworkProfile(comboBoxNetworkProfiles.Text);
      }

      public void ChangeTextBoxProfileName(object sender, System.EventArgs e)
      {
         myPresenter.SetTextName(textBoxProfileName.Text); 
      }

      #endregion

      #region Dynamically Allocated UGUI Handlers

      // Handler Functions
      public void ClickButtonNew(object sender, System.EventArgs e)
      {
         myPresenter.ClickButtonNew();
      }

      /// <summary>
      /// The shown combo text is sent as the primary profile first, so Edit acts on the profile the
      /// user sees.
      /// </summary>
      public void ClickButtonEdit(object sender, System.EventArgs e)
      {
         myPresenter.SelectPrimaryUserProfile(comboBoxUserProfiles.Text);
         myPresenter.ClickButtonEdit();
      }

      public void ClickButtonDelete(object sender, System.EventArgs e)
      {
         // Sends the shown profile first, as Edit does, so Delete targets the visible entry.
         myPresenter.SelectPrimaryUserProfile(comboBoxUserProfiles.Text);
         myPresenter.ClickButtonDelete();
      }

      /// <summary>
      /// Hooked to MouseClick rather than CheckedChanged, so setting Checked in DataUpdate does not
      /// call the presenter; only clicks and ClickCheckBoxLetWirelessManagerChoose forward the new
      /// state.
      /// </summary>
      private void ClickCheckBoxAutoConfigure(object sender, System.EventArgs e)
      {
         myPresenter.ClickCheckboxAutoConfigure(checkBoxAutoConfigure.Checked);
      }
      #endregion

      /// <summary>
      /// Handles the OnKeyDownEvent.
      /// </summary>
      private void OnKeyDownEvent(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // F1 from any hooked control opens the same help topic as the Help button; other keys are
         // ignored.
         if (e.KeyCode == Keys.F1)
            myPresenter.ClickButtonHelp(this,"dialup_wizard_welcome.htm");
      }

      #region HELP BUTTON FUNCTIONALITY
      /// <summary>
      /// Event handler for Click of the help button 
      /// </summary>
      public override void ClickButtonHelp(object sender, System.EventArgs e)
      {
		   myPresenter.ClickButtonHelp(this,"dialup_wizard_welcome.htm");
      }
      #endregion
      /// <summary>
      /// Set true only while DataUpdate sets the profile combo's text, and false again right after.
      /// </summary>
      private bool internalUserProfileSelect;

      /// <summary>
      /// Hooked to CheckedChanged, so DataUpdate setting Checked from EditProfile.SavePassword can
      /// also send that value back to the presenter.
      /// </summary>
      private void checkBoxSavePassword_CheckedChanged(object sender, EventArgs e)
      {
         myPresenter.ClickCheckboxSavePassword(checkBoxSavePassword.Checked);
      }

      #region Toggle methods
      /// <summary>
      /// Toggles the state of the CheckBox "Let Wireless Manager Choose."
      /// </summary>
      public void ClickCheckBoxLetWirelessManagerChoose()
      {
         // Changing Checked in code raises no MouseClick, so the handler is called explicitly to
         // pass the new state to the presenter.
         this.checkBoxAutoConfigure.Checked = ! this.checkBoxAutoConfigure.Checked;
         ClickCheckBoxAutoConfigure(this, null);
      }
      #endregion

      #region PUBLIC PROPERTIES
      /// <summary>
      /// Readonly property to access the selected user profile name.
      /// </summary>
      public string PrimaryUserProfileName
      {
         // Returns the combo's current text, which can be typed text that is not in the list,
         // since the combo's style is left at its editable default.
         get { return comboBoxUserProfiles.Text; }
      }

      /// <summary>
      /// Provides access to the UserProfile ComboBox.
      /// </summary>
      public ComboBox ComboBoxUserProfiles
      {
          get { return this.comboBoxUserProfiles; }
      }
      /// <summary>
      /// Provides access to the Profile ComboBox.
      /// </summary>
      public ComboBox ComboBoxNetworkProfiles
      {
          get { return this.comboBoxNetworkProfiles; }
      }
      /// <summary>
      /// Provides access to the Name TextBox.
      /// </summary>
      public TextBox TextBoxName
      {
          get { return this.textBoxProfileName; }
      }
      /// <summary>
      /// Provides access to the Apn TextBox.
      /// </summary>
      public TextBox TextBoxApn
      {
          get { return this.textBoxApn; }
      }
      /// <summary>
      /// Provides access to the UserName TextBox.
      /// </summary>
      public TextBox TextBoxUsername
      {
          get { return this.textBoxUsername; }
      }
      /// <summary>
      /// Provides access to the Password TextBox.
      /// </summary>
      public TextBox TextBoxPassword
      {
          get { return this.textBoxPassword; }
      }
      /// <summary>
      /// Provides access to the Ok button.
      /// </summary>
      public Button ButtonOk
      {
          // Exposes the base panel's button under the same name for callers that use this view's
          // public members.
          get { return base.ButtonOk; }
      }
      /// <summary>
      /// Provides access to the Apply button.
      /// </summary>
      public Button ButtonApply
      {
          get { return base.ButtonApply; }
      }
      /// <summary>
      /// Provides access to the Cancel button.
      /// </summary>
      public Button ButtonCancel
      {
          get { return base.ButtonCancel; }
      }
      /// <summary>
      /// Provides access to the Help button.
      /// </summary>
      public Button ButtonHelp
      {
          get { return base.ButtonHelp; }
      }
      /// <summary>
      /// Provides access to the AutoConfigure CheckBox.
      /// </summary>
      public CheckBox CheckBoxAutoConfigure
      {
          get { return this.checkBoxAutoConfigure; }
      }
      #endregion
   }
}
