/*
 * A modal dialog edits a connection profile's advanced settings (DNS servers, a fixed IP address,
 * connection speed and mode, compression, and accepted authentication protocols) by reading and
 * writing properties of the presenter passed to its constructor. DataUpdate copies presenter
 * values into the controls while isInDataUpdate is set, so the change handlers raised by those
 * assignments do nothing. Outside DataUpdate, each change handler writes its control's value
 * straight back to the presenter as the user edits. The twelve octet boxes share one KeyDown,
 * KeyPress and TextChanged trio that filters keys, moves focus between boxes and rebuilds all
 * three dotted addresses on every edit. The caller runs Start, which fills the controls and then
 * blocks in ShowDialog; Synchronize re-runs DataUpdate on the form's thread, and Stop closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Drawing;
using Gardetix.TeldaLor.Pcsw.View.Properties;

namespace Gardetix.TeldaLor.Pcsw.View
{
    public partial class SettingAdvancedProfileView : BlankForm, ISettingAdvancedProfileView
    {
        /// <summary>
        /// Set by DnsIp_KeyDown for each key pressed in an octet box, then read by DnsIp_KeyPress
        /// for the same key, which follows it. True means the key is outside the allowed set:
        /// keypad digits, Backspace, Delete, Tab, Enter and Space.
        /// </summary>
        private bool blnValidation;
        /// <summary>
        /// True only while DataUpdate is copying presenter values into the controls. Every change
        /// handler checks it first, so the events raised by those programmatic assignments neither
        /// write back to the presenter nor re-enter DataUpdate.
        /// </summary>
        private bool isInDataUpdate;
        /// <summary>
        /// Source of every displayed value and target of every edit. It also supplies the theme,
        /// help, centring and error-message calls used below.
        /// </summary>
        private ISettingAdvancedProfilePresenter myPresenter;

        public SettingAdvancedProfileView(ISettingAdvancedProfilePresenter presenter)
        {
            // Assigned before anything else because the theme steps below read PresenterCore
            // through this field.
            myPresenter = presenter;

            // Creates and lays out the controls. The localisation, theme and tooltip steps that
            // follow assign to those controls, so they must come after this call.
            InitializeComponent();

            SetLocalizableResources();
            LoadTheme();
            SetToolTips();

            // The compression and quality-of-service pages are taken out of the tab control.
            // DataUpdate tests page membership with Contains, so its blocks for these two pages
            // are skipped while their controls still exist.
            tabControlAdvanced.TabPages.Remove(tabPageCompression);
            tabControlAdvanced.TabPages.Remove(tabPageQOS);
          }

        #region Event Handlers
        /// <summary>
        /// Sends F1 from the two buttons and the tab control to the same help handler as the form,
        /// so F1 pressed while one of them has focus also opens help. Called from Start.
        /// </summary>
        private void AddEventHandlers()
        {
            KeyDown += new KeyEventHandler(SettingAdvancedProfileView_KeyDown);
            buttonCancel.KeyDown += new KeyEventHandler(SettingAdvancedProfileView_KeyDown);
            buttonOK.KeyDown += new KeyEventHandler(SettingAdvancedProfileView_KeyDown);
            tabControlAdvanced.KeyDown += new KeyEventHandler(SettingAdvancedProfileView_KeyDown);
        }
        #endregion
        #region SetLocalizableResources
        /// <summary>
        /// Replaces the designer's fixed English text with strings from the SettingsViews
        /// resources. It covers the captions, buttons and check boxes on all five pages, including
        /// the two pages the constructor removes.
        /// </summary>
        private void SetLocalizableResources()
        {
            Text = Resources.SettingsViews.AdvancedProfileView_Title;

            buttonOK.Text = Resources.SettingsViews.AdvancedProfileView_Button_Ok;
            buttonCancel.Text = Resources.SettingsViews.AdvancedProfileView_Button_Cancel;

            tabPageDns.Text = Resources.SettingsViews.AdvancedProfileView_Tab_Dns;
            labelDnsCaption.Text = Resources.SettingsViews.AdvancedProfileView_Label_DnsCaption;
            radioButtonObtainDnsAutomatically.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_DnsObtainAutomatically;
            radioButtonUseFollowingDns.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_DnsUseFollowingAddress;
            labelDNS.Text = Resources.SettingsViews.AdvancedProfileView_Label_DNS;
            labelSecDNS.Text = Resources.SettingsViews.AdvancedProfileView_Label_SecDNS;

            tabPageIp.Text = Resources.SettingsViews.AdvancedProfileView_Tab_Ip;
            labelIpCaption.Text = Resources.SettingsViews.AdvancedProfileView_Label_IpCaption;
            radioButtonObtainIpAutomatically.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_IpObtainAutomatically;
            radioButtonUseFollowingIpAddress.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_IpUseFollowingAddress;
            labelIpAddress.Text = Resources.SettingsViews.AdvancedProfileView_Label_IpAddress;

            tabPageQOS.Text = Resources.SettingsViews.AdvancedProfileView_Tab_QOS;
            labelPreferredConnectionSpeed.Text = Resources.SettingsViews.AdvancedProfileView_Label_QosPreferredSpeed;
            groupBoxConnectionMode.Text = Resources.SettingsViews.AdvancedProfileView_GroupBox_QosConnectionMode;
            radioButtonAnalog.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_Analog;
            radioButtonIsdnV110.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_ISDNV110;
            radioButtonIsdnV120.Text = Resources.SettingsViews.AdvancedProfileView_RadioButton_ISDNV120;
            checkBoxTransparentMode.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_TransparentMode;
            labelQosCaption.Text = Resources.SettingsViews.AdvancedProfileView_Label_QosCaption;

            tabPageCompression.Text = Resources.SettingsViews.AdvancedProfileView_Tab_Compression;
            checkBoxEnableDataCompression.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_EnableDataCompression;
            checkBoxEnableHeaderCompression.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_EnableHeaderCompression;

            tabPageAuthentication.Text = Resources.SettingsViews.AdvancedProfileView_Tab_Authentication;
            labelAuthenticationCaption.Text = Resources.SettingsViews.AdvancedProfileView_Label_AuthenticationCaption;
            checkBoxAuthenticationNone.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_AuthenticationNone;
            checkBoxAuthenticationPAP.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_AuthenticationPAP;
            checkBoxAuthenticationCHAP.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_AuthenticationCHAP;
            checkBoxAuthenticationMSCHAP.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_AuthenticationMSCHAP;
            checkBoxAuthenticationMSCHAPv2.Text = Resources.SettingsViews.AdvancedProfileView_CheckBox_AuthenticationMSCHAPv2;
        }
        #endregion
        #region LoadTheme
        private void LoadTheme() 
        {
            LoadThemeImages();
            LoadThemeColors();
        }
        /// <summary>
        /// The form icon is replaced only when the theme provides one; otherwise the designer's
        /// icon stays.
        /// </summary>
        private void LoadThemeImages()
        { 
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }

            // Passes the theme to the LoadTheme overload that takes it. The parameterless
            // LoadTheme in this class differs from it by signature only.
            LoadTheme(myPresenter.PresenterCore.Theme);
        }
        private void LoadThemeColors()
        {
            // When the theme defines a view background colour other than its null marker, the
            // panel's background image is dropped so the colour applied below shows through.
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground != myPresenter.PresenterCore.Theme.ColorNull)
            {
                this.PanelBody.BackgroundImage = null;
            }

            // Colours the form, all five tab pages, the twelve octet boxes, the speed list and
            // both buttons. Labels, radio buttons and check boxes are not passed to the theme
            // here.
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToTabPage(tabPageDns);
            myPresenter.PresenterCore.Theme.AddColorToTabPage(tabPageIp);
            myPresenter.PresenterCore.Theme.AddColorToTabPage(tabPageQOS);
            myPresenter.PresenterCore.Theme.AddColorToTabPage(tabPageCompression);
            myPresenter.PresenterCore.Theme.AddColorToTabPage(tabPageAuthentication);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns11);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns12);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns13);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns14);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns21);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns22);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns23);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxDns24);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxIp1);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxIp2);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxIp3);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxIp4);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxPreferrencConnecitonSpeed);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonOK);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonCancel);
        }
        #endregion LoadTheme
        #region SetToolTips
        /// <summary>
        /// Tooltips go on the DNS and IP radio buttons, the two compression boxes and the five
        /// authentication boxes. The octet boxes, the speed list and the connection-mode controls
        /// get none.
        /// </summary>
        private void SetToolTips() 
        {   
            ViewUtilities.SetToolTip(toolTip, radioButtonObtainDnsAutomatically, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_DnsObtainAutomatically);
            ViewUtilities.SetToolTip(toolTip, radioButtonUseFollowingDns, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_DnsUseFollowingAddress);
            ViewUtilities.SetToolTip(toolTip, radioButtonObtainIpAutomatically, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_IpObtainAutomatically);
            ViewUtilities.SetToolTip(toolTip, radioButtonUseFollowingIpAddress, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_IpUseFollowingAddress);
            ViewUtilities.SetToolTip(toolTip, checkBoxEnableDataCompression, Resources.SettingsViews.AdvancedProfileView_ToolTip_CheckBox_EnableDataCompression);
            ViewUtilities.SetToolTip(toolTip, checkBoxEnableHeaderCompression, Resources.SettingsViews.AdvancedProfileView_ToolTip_CheckBox_EnableHeaderCompression);
            ViewUtilities.SetToolTip(toolTip, checkBoxAuthenticationNone, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_AuthenticationNone);
            ViewUtilities.SetToolTip(toolTip, checkBoxAuthenticationPAP, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_AuthenticationPAP);
            ViewUtilities.SetToolTip(toolTip, checkBoxAuthenticationCHAP, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_AuthenticationCHAP);
            ViewUtilities.SetToolTip(toolTip, checkBoxAuthenticationMSCHAP, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_AuthenticationMSCHAP);
            ViewUtilities.SetToolTip(toolTip, checkBoxAuthenticationMSCHAPv2, Resources.SettingsViews.AdvancedProfileView_ToolTip_RadioButton_AuthenticationMSCHAPv2);
        }
        #endregion       
        #region Implementation of ISettingAdvancedProfileView
        /// <summary>
        /// Prepares the form, then blocks in ShowDialog until the dialog closes, so the caller
        /// stays inside Start for as long as the dialog is open.
        /// </summary>
        public void Start()
        {
            // A minimised form is restored first, so the dialog appears at its normal size.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            AddEventHandlers();

            // Positioning is left to the presenter, which fits the Manual start position the
            // designer sets.
            myPresenter.CenterOnSettingsView();

            this.BringToFront();

            // The controls are filled from the presenter before the form is shown, so the dialog
            // opens with the stored values rather than the designer defaults.
            DataUpdate();

            ShowDialog();
        }
        public void Stop()
        {
            // Closing a form shown with ShowDialog ends its modal loop, which lets Start return.
            Close();
        }
        public void Synchronize()
        {
            // Control.Invoke runs DataUpdate on the thread that created textBoxDns11 and waits for
            // it to finish, so this method can be called from another thread.
            textBoxDns11.Invoke(new SetFunction(DataUpdate));
        }
        #endregion
        #region DataUpdate
        /// <summary>
        /// Refreshes only the pages that are still in the tab control. Every block after the DNS
        /// one sits inside the DNS Contains check, so the IP, quality-of-service, compression and
        /// authentication controls are refreshed only while the DNS page is present.
        /// </summary>
        private void DataUpdate()
        {
           // Raised so that the handlers ignore the events fired by this method's own assignments;
           // it is cleared again at the end.
           isInDataUpdate = true;
            
           if(tabControlAdvanced.Contains(tabPageDns))
           {   
               // Both radio buttons are set from one flag, and the octet group is enabled only for
               // manual entry.
               radioButtonObtainDnsAutomatically.Checked = myPresenter.ObtainDnsAutomatically;
               radioButtonUseFollowingDns.Checked = !myPresenter.ObtainDnsAutomatically;
               groupBoxDns.Enabled = !myPresenter.ObtainDnsAutomatically;

               string[] dnstemp = myPresenter.DnsAddress == "" ? "0.0.0.0".Split('.') : myPresenter.DnsAddress.Split('.');

               string[] dnsalternatetemp = myPresenter.AlternateDnsAddress == "" ? "0.0.0.0".Split('.') : myPresenter.AlternateDnsAddress.Split('.');

               // An address with fewer than four parts throws on the first missing index, and the
               // empty catch then ends the whole block. For example, with a primary of "10.1",
               // boxes 11 and 12 get "10" and "1", while box 13, box 14 and all four secondary
               // boxes keep their previous text.
               try
               {
                   if (dnstemp[0] != null)
                   {
                       textBoxDns11.Text = dnstemp[0];
                   }
                   else
                   {
                       textBoxDns11.Text = string.Empty;
                   }
                   if (dnstemp[1] != null)
                   {
                       textBoxDns12.Text = dnstemp[1];
                   }
                   else
                   {
                       textBoxDns12.Text = string.Empty;
                   }
                   if (dnstemp[2] != null)
                   {
                       textBoxDns13.Text = dnstemp[2];
                   }
                   else
                   {
                       textBoxDns13.Text = string.Empty;
                   }
                   if (dnstemp[3] != null)
                   {
                       textBoxDns14.Text = dnstemp[3];
                   }
                   else
                   {
                       textBoxDns14.Text = string.Empty;
                   }
                   if (dnsalternatetemp[0] != null)
                   {
                       textBoxDns21.Text = dnsalternatetemp[0];
                   }
                   else
                   {
                       textBoxDns21.Text = string.Empty;
                   }
                   if (dnsalternatetemp[1] != null)
                   {
                       textBoxDns22.Text = dnsalternatetemp[1];
                   }
                   else
                   {
                       textBoxDns22.Text = string.Empty;
                   }
                   if (dnsalternatetemp[2] != null)
                   {
                       textBoxDns23.Text = dnsalternatetemp[2];
                   }
                   else
                   {
                       textBoxDns23.Text = string.Empty;
                   }
                   if (dnsalternatetemp[3] != null)
                   {
                       textBoxDns24.Text = dnsalternatetemp[3];
                   }
                   else
                   {
                       textBoxDns24.Text = string.Empty;
                   }
               }
               catch { }

               if (tabControlAdvanced.Contains(tabPageIp))
               {
                   radioButtonObtainIpAutomatically.Checked = myPresenter.ObtainIpAddressAutomatically;
                   radioButtonUseFollowingIpAddress.Checked = !myPresenter.ObtainIpAddressAutomatically;
                   groupBoxIp.Enabled = !myPresenter.ObtainIpAddressAutomatically;

                   string[] iptemp = myPresenter.IpAddress == "" ? "0.0.0.0".Split('.') : myPresenter.IpAddress.Split('.');

                   try
                   {
                       if (iptemp[0] != null)
                       {
                           textBoxIp1.Text = iptemp[0];
                       }
                       else
                       {
                           textBoxIp1.Text = string.Empty;
                       }
                       if (iptemp[1] != null)
                       {
                           textBoxIp2.Text = iptemp[1];
                       }
                       else
                       {
                           textBoxIp2.Text = string.Empty;
                       }
                       if (iptemp[2] != null)
                       {
                           textBoxIp3.Text = iptemp[2];
                       }
                       else
                       {
                           textBoxIp3.Text = string.Empty;
                       }
                       if (iptemp[3] != null)
                       {
                           textBoxIp4.Text = iptemp[3];
                       }
                       else
                       {
                           textBoxIp4.Text = string.Empty;
                       }
                   }
                   catch { }
               }

               if (tabControlAdvanced.Contains(tabPageQOS))
               {

                   // IndexOf compares with Equals against the items "9600" and "14400". A value
                   // matching neither gives -1, which leaves the list with no selection.
                   comboBoxPreferrencConnecitonSpeed.SelectedIndex = comboBoxPreferrencConnecitonSpeed.Items.IndexOf(myPresenter.PreferredConnectionSpeed);
                   // The Analog radio button covers the Analog pair. A transparent mode also sets the
                   // transparent box, and an unknown mode clears all four controls.
                   switch (myPresenter.RadioConnectionMode)
                   {
                       case ConnectionMode.Analog:
                           {
                               radioButtonAnalog.Checked = true;
                               radioButtonIsdnV110.Checked = false;
                               radioButtonIsdnV120.Checked = false;
                               checkBoxTransparentMode.Checked = false;
                           }
                           break;
                       case ConnectionMode.Analog_Transparent:
                           {
                               radioButtonAnalog.Checked = true;
                               radioButtonIsdnV110.Checked = false;
                               radioButtonIsdnV120.Checked = false;
                               checkBoxTransparentMode.Checked = true;
                           }
                           break;
                       case ConnectionMode.ISDN_V110:
                           {
                               radioButtonAnalog.Checked = false;
                               radioButtonIsdnV110.Checked = true;
                               radioButtonIsdnV120.Checked = false;
                               checkBoxTransparentMode.Checked = false;
                           }
                           break;
                       case ConnectionMode.ISDN_V110_Transparent:
                           {
                               radioButtonAnalog.Checked = false;
                               radioButtonIsdnV110.Checked = true;
                               radioButtonIsdnV120.Checked = false;
                               checkBoxTransparentMode.Checked = true;
                           }
                           break;
                       case ConnectionMode.ISDN_V120:
                           {
                               radioButtonAnalog.Checked = false;
                               radioButtonIsdnV110.Checked = false;
                               radioButtonIsdnV120.Checked = true;
                               checkBoxTransparentMode.Checked = false;
                           }
                           break;
                       case ConnectionMode.ISDN_V120_Transparent:
                           {
                               radioButtonAnalog.Checked = false;
                               radioButtonIsdnV110.Checked = false;
                               radioButtonIsdnV120.Checked = true;
                               checkBoxTransparentMode.Checked = true;
                           }
                           break;
                       default:
                           {
                               radioButtonAnalog.Checked = false;
                               radioButtonIsdnV110.Checked = false;
                               radioButtonIsdnV120.Checked = false;
                               checkBoxTransparentMode.Checked = false;
                           }
                           break;
                   }
               }

               if (tabControlAdvanced.Contains(tabPageCompression))
               {
	                   // Each compression flag maps straight onto its own check box.
	                   checkBoxEnableDataCompression.Checked = myPresenter.EnableDataCompression;
                       checkBoxEnableHeaderCompression.Checked = myPresenter.EnableHeaderCompression;
               }
               
               // AuthenticationProtocols is read as a bit mask: 1 None, 2 PAP, 4 CHAP, 8 MS-CHAP,
               // 16 MS-CHAPv2. Each box is set from its own bit, so a value of 6 checks PAP and
               // CHAP and clears the other three.
               if (tabControlAdvanced.Contains(tabPageAuthentication))
               {
                   //None
                   if ((myPresenter.AuthenticationProtocols & 1) == 1)
                   {
                       checkBoxAuthenticationNone.Checked = true;
                   }
                   else
                   {
                       checkBoxAuthenticationNone.Checked = false;
                   }

                   //Pap
                   if ((myPresenter.AuthenticationProtocols & 2) == 2)
                   {
                       checkBoxAuthenticationPAP.Checked = true;
                   }
                   else
                   {
                       checkBoxAuthenticationPAP.Checked = false;
                   }

                   //CHAP
                   if ((myPresenter.AuthenticationProtocols & 4) == 4)
                   {
                       checkBoxAuthenticationCHAP.Checked = true;
                   }
                   else
                   {
                       checkBoxAuthenticationCHAP.Checked = false;
                   }

                   //MsChap
                   if ((myPresenter.AuthenticationProtocols & 8) == 8)
                   {
                       checkBoxAuthenticationMSCHAP.Checked = true;
                   }
                   else
                   {
                       checkBoxAuthenticationMSCHAP.Checked = false;
                   }

                   //MsChap2
                   if ((myPresenter.AuthenticationProtocols & 16) == 16)
                   {
                       checkBoxAuthenticationMSCHAPv2.Checked = true;
                   }
                   else
                   {
                       checkBoxAuthenticationMSCHAPv2.Checked = false;
                   }
                }
            }
            // Cleared last, so the handlers act on user edits again.
            isInDataUpdate = false;
        }
        #endregion        
        #region SelectedAuthenticationProtocols
        /// <summary>
        /// Rebuilds the mask from the five boxes using the same bit values DataUpdate reads. For
        /// example, PAP and MS-CHAPv2 checked give 2 + 16 = 18.
        /// </summary>
        private int SelectedAuthenitcationProtocols()
        {
            int selection = 0;

            //None
            if (checkBoxAuthenticationNone.Checked == true)
            {
                selection = selection + 1;
            }

            //Pap
            if (checkBoxAuthenticationPAP.Checked == true)
            {
                selection = selection + 2;
            }

            //CHAP
            if (checkBoxAuthenticationCHAP.Checked == true)
            {
                selection = selection + 4;
            }

            //MsChap
            if (checkBoxAuthenticationMSCHAP.Checked == true)
            {
                selection = selection + 8;
            }

            //MsChap2
            if (checkBoxAuthenticationMSCHAPv2.Checked == true)
            {
                selection = selection + 16;
            }

            // With no box checked the mask would be 0. Instead, a warning names None as the
            // default being chosen, and the result is forced to 1.
            if (selection == 0)
            {
                string displayMessage = string.Format(Card.Resources.Messages.AdvancedProfileView_Message_SelectingDefault, Card.Resources.MiscStrings.AuthenticationProtocol_None);

                MessageDisplay.ShowStatusMessage(displayMessage, MessageDisplay.Severity.Warning);

                selection = 1;
                // Checking None here raises CheckedChanged, which re-enters this method through
                // AuthenticationCheckBox_CheckedChanged. That inner pass sees None checked, stores
                // 1 without a warning, and this outer pass then returns 1 as well.
                checkBoxAuthenticationNone.Checked = true;
            }

            return selection;
        }
        #endregion 
        #region SettingAdvancedProfileView_KeyDown
        /// <summary>
        /// Only F1 is acted on. It opens this dialog's help topic and passes along the control that
        /// received the key.
        /// </summary>
        private void SettingAdvancedProfileView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickButtonHelp(sender, "Profile_advanced.htm");
            }
        }
        #endregion
        #region buttonOK_Click
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // What OK does is left to the presenter; the form does not close itself here.
            myPresenter.ClickButtonOk();
        }
        #endregion
        #region buttonCancel_Click
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes the form without writing anything itself. Each edit has already been passed
            // to the presenter by its change handler as it was made.
            Close();
        }
        #endregion 
        #region DnsIp_KeyPress
        /// <summary>
        /// Shared by all twelve octet boxes. The sender's Name picks the next box, so renaming a
        /// box breaks its navigation.
        /// </summary>
        private void DnsIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tempTextBox = (TextBox)sender;

            if (!(isInDataUpdate))
            {
                // Space (32) moves focus to the next box from the first three boxes of each
                // address. It is always swallowed, so it never enters a box, and in a fourth box
                // it only gets swallowed.
                if (e.KeyChar == 32)
                {
                    if (tempTextBox.Name == "textBoxDns11")
                    {
                        textBoxDns12.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns12")
                    {
                        textBoxDns13.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns13")
                    {
                        textBoxDns14.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns21")
                    {
                        textBoxDns22.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns22")
                    {
                        textBoxDns23.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns23")
                    {
                        textBoxDns24.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp1")
                    {
                        textBoxIp2.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp2")
                    {
                        textBoxIp3.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp3")
                    {
                        textBoxIp4.Focus();
                    }
                    e.Handled = true;
                }
                // The digits '0' to '9' (48 to 57) always pass, whichever key produced them.
                if (((e.KeyChar >= 48) && (e.KeyChar <= 57)))
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    // Any other character is dropped only if the KeyDown for this key raised the
                    // flag. A letter raises it and is rejected, while Backspace clears it and so
                    // still edits the box.
                    if (blnValidation == true)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion
        #region DnsIp_KeyDown
        /// <summary>
        /// Arrow keys move between neighbouring boxes of the same address without wrapping: Right
        /// from a fourth box and Left from a first box leave focus where it is.
        /// </summary>
        private void DnsIp_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tempTextBox = (TextBox)sender;

            if (!(isInDataUpdate))
            {
                if (e.KeyCode == Keys.Right)
                {
                    if (tempTextBox.Name == "textBoxDns11")
                    {
                        textBoxDns12.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns12")
                    {
                        textBoxDns13.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns13")
                    {
                        textBoxDns14.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns21")
                    {
                        textBoxDns22.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns22")
                    {
                        textBoxDns23.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns23")
                    {
                        textBoxDns24.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp1")
                    {
                        textBoxIp2.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp2")
                    {
                        textBoxIp3.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp3")
                    {
                        textBoxIp4.Focus();
                    }
                }
                if (e.KeyCode == Keys.Left)
                {
                    if (tempTextBox.Name == "textBoxDns12")
                    {
                        textBoxDns11.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns13")
                    {
                        textBoxDns12.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns14")
                    {
                        textBoxDns13.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns22")
                    {
                        textBoxDns21.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns23")
                    {
                        textBoxDns22.Focus();
                    }
                    if (tempTextBox.Name == "textBoxDns24")
                    {
                        textBoxDns23.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp2")
                    {
                        textBoxIp1.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp3")
                    {
                        textBoxIp2.Focus();
                    }
                    if (tempTextBox.Name == "textBoxIp4")
                    {
                        textBoxIp3.Focus();
                    }

                }
                // NumPad0 to NumPad9 are key codes 96 to 105. The top-row digit keys fall outside
                // that range and raise the flag, but KeyPress lets their digit characters through
                // before it checks the flag.
                if (!((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105) && e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return && e.KeyCode != Keys.Space)
                {
                    blnValidation = true;
                }
                else
                {
                    blnValidation = false;
                }
            }
        }
        #endregion
        #region DnsIp_TextChanged
        /// <summary>
        /// Runs on every change to any octet box, whether from typing or from the resets in the DNS
        /// and IP radio handlers. Outside DataUpdate it rewrites all three presenter addresses.
        /// </summary>
        private void DnsIp_TextChanged(object sender, EventArgs e)
        {
            TextBox tempTextBox = (TextBox)sender;
            bool displayMessageBool = false;

            if (!(isInDataUpdate))
            {
                int valueIsInRange;
                try
                {
                    // Only a three-digit value can exceed 255, so only three-character text is
                    // parsed and checked.
                    if (tempTextBox.Text.Length == 3)
                    {
                        // Text that is not a number, such as a pasted "1a2", makes int.Parse
                        // throw. The empty catch then skips the presenter update for this change.
                        valueIsInRange = int.Parse(tempTextBox.Text);

                        if (valueIsInRange > 255)
                        {
                            myPresenter.DisplayErrorMessage();
                            // Assigning "255" raises TextChanged again. That inner pass finds 255
                            // in range, rebuilds the addresses and moves focus on, and the Focus
                            // call below brings focus back. So typing "300" leaves "255" in the
                            // box with focus still on it.
                            tempTextBox.Text = "255";
                            tempTextBox.Focus();
                            displayMessageBool = true;
                        }
                    }

                    string textBoxDns11String = textBoxDns11.Text != string.Empty ? textBoxDns11.Text : "0";
                    string textBoxDns12String = textBoxDns12.Text != string.Empty ? textBoxDns12.Text : "0";
                    string textBoxDns13String = textBoxDns13.Text != string.Empty ? textBoxDns13.Text : "0";
                    string textBoxDns14String = textBoxDns14.Text != string.Empty ? textBoxDns14.Text : "0";

                    string textBoxDns21String = textBoxDns21.Text != string.Empty ? textBoxDns21.Text : "0";
                    string textBoxDns22String = textBoxDns22.Text != string.Empty ? textBoxDns22.Text : "0";
                    string textBoxDns23String = textBoxDns23.Text != string.Empty ? textBoxDns23.Text : "0";
                    string textBoxDns24String = textBoxDns24.Text != string.Empty ? textBoxDns24.Text : "0";

                    string textBoxIp1String = textBoxIp1.Text != string.Empty ? textBoxIp1.Text : "0";
                    string textBoxIp2String = textBoxIp2.Text != string.Empty ? textBoxIp2.Text : "0";
                    string textBoxIp3String = textBoxIp3.Text != string.Empty ? textBoxIp3.Text : "0";
                    string textBoxIp4String = textBoxIp4.Text != string.Empty ? textBoxIp4.Text : "0";

                    // All three addresses are rewritten whichever box changed, including the
                    // manual IP address while automatic IP is selected.
                    myPresenter.DnsAddress = textBoxDns11String + "." + textBoxDns12String + "." + textBoxDns13String + "." + textBoxDns14String;
                    myPresenter.AlternateDnsAddress = textBoxDns21String + "." + textBoxDns22String + "." + textBoxDns23String + "." + textBoxDns24String;
                    myPresenter.IpAddress = textBoxIp1String + "." + textBoxIp2String + "." + textBoxIp3String + "." + textBoxIp4String;

                    // After a clamp, focus stays on the corrected box instead of moving on.
                    if (displayMessageBool == true)
                    {
                        return;
                    }

                    // A full three-digit box moves focus to the next box of the same address. A
                    // fourth box keeps focus.
                    if (tempTextBox.Text.Length == 3)
                    {
                        if (tempTextBox.Name == "textBoxDns11")
                        {
                            textBoxDns12.Focus();
                        }
                        if (tempTextBox.Name == "textBoxDns12")
                        {
                            textBoxDns13.Focus();
                        }
                        if (tempTextBox.Name == "textBoxDns13")
                        {
                            textBoxDns14.Focus();
                        }
                        if (tempTextBox.Name == "textBoxDns21")
                        {
                            textBoxDns22.Focus();
                        }
                        if (tempTextBox.Name == "textBoxDns22")
                        {
                            textBoxDns23.Focus();
                        }
                        if (tempTextBox.Name == "textBoxDns23")
                        {
                            textBoxDns24.Focus();
                        }
                        if (tempTextBox.Name == "textBoxIp1")
                        {
                            textBoxIp2.Focus();
                        }
                        if (tempTextBox.Name == "textBoxIp2")
                        {
                            textBoxIp3.Focus();
                        }
                        if (tempTextBox.Name == "textBoxIp3")
                        {
                            textBoxIp4.Focus();
                        }
                    }
                }
                catch { }
            }
        }
        #endregion
        #region radioButtonUseFollowingDns_CheckedChanged
        /// <summary>
        /// Moving the selection between the two DNS radio buttons raises CheckedChanged on both. So
        /// this handler and radioButtonObtainDnsAutomatically_CheckedChanged both run, and both set
        /// the same presenter flag.
        /// </summary>
        private void radioButtonUseFollowingDns_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                if (radioButtonUseFollowingDns.Checked == false)
                {
                    textBoxDns11.Text = "0";
                    textBoxDns12.Text = "0";
                    textBoxDns13.Text = "0";
                    textBoxDns14.Text = "0";
                    textBoxDns21.Text = "0";
                    textBoxDns22.Text = "0";
                    textBoxDns23.Text = "0";
                    textBoxDns24.Text = "0";
                }

                myPresenter.ObtainDnsAutomatically = !(radioButtonUseFollowingDns.Checked);
                // DataUpdate reloads the boxes from the presenter and enables or disables the DNS
                // group to match the new flag.
                DataUpdate();

                // Focus is requested in both directions. When the group has just been disabled the
                // request has no effect, because a disabled control cannot take focus.
                textBoxDns11.Focus();
            }
        }
        #endregion
        #region radioButtonObtainDnsAutomatically_CheckedChanged
        private void radioButtonObtainDnsAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                // Paired with radioButtonUseFollowingDns_CheckedChanged; this one takes the flag
                // straight from its own Checked state before refreshing.
                myPresenter.ObtainDnsAutomatically = radioButtonObtainDnsAutomatically.Checked;
                DataUpdate();
            }
        }
        #endregion
        #region radioButtonObtainIpAutomatically_CheckedChanged
        private void radioButtonObtainIpAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                // IP counterpart of the DNS automatic handler: it stores the flag, then refreshes
                // the controls and the group's enabled state.
                myPresenter.ObtainIpAddressAutomatically = radioButtonObtainIpAutomatically.Checked;
                DataUpdate();
            }
        }
        #endregion
        #region radioButtonUseFollowingIpAddress_CheckedChanged
        private void radioButtonUseFollowingIpAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                if (radioButtonUseFollowingIpAddress.Checked == false)
                {
                    textBoxIp1.Text = "0";
                    textBoxIp2.Text = "0";
                    textBoxIp3.Text = "0";
                    textBoxIp4.Text = "0";

                }

                myPresenter.ObtainIpAddressAutomatically = !(radioButtonUseFollowingIpAddress.Checked);
                DataUpdate();

                textBoxIp1.Focus();
            }
        }
        #endregion
        #region comboBoxPreferrencConnecitonSpeed_SelectedIndexChanged
        private void comboBoxPreferrencConnecitonSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                // Stores the selected item's text, "9600" or "14400".
                myPresenter.PreferredConnectionSpeed = comboBoxPreferrencConnecitonSpeed.Items[comboBoxPreferrencConnecitonSpeed.SelectedIndex].ToString();
            }
        }
        #endregion
        #region radioButtonAnalog_CheckedChanged
        private void radioButtonAnalog_CheckedChanged(object sender, EventArgs e)
        {
            // Both the newly checked button and the one being unchecked raise CheckedChanged, and
            // only the one becoming checked writes a mode. The mode is combined with the
            // transparent box, so choosing Analog with the box checked stores Analog_Transparent.
            if (!(isInDataUpdate) && radioButtonAnalog.Checked == true)
            {
                if (checkBoxTransparentMode.Checked == true)
                {
                    myPresenter.RadioConnectionMode = ConnectionMode.Analog_Transparent;
                }
                else
                {
                    myPresenter.RadioConnectionMode = ConnectionMode.Analog;
                }
            }
        }
        #endregion
        #region radioButtonIsdnV110_CheckedChanged
        private void radioButtonIsdnV110_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for V.110: with the transparent box checked it stores
            // ISDN_V110_Transparent, otherwise ISDN_V110.
            if (!(isInDataUpdate) && radioButtonIsdnV110.Checked == true)
            {
                if (checkBoxTransparentMode.Checked == true)
                {
                    myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V110_Transparent;
                }
                else
                {
                    myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V110;
                }
            }
        }
        #endregion
        #region radioButtonIsdnV120_CheckedChanged
        private void radioButtonIsdnV120_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for V.120, which stores ISDN_V120_Transparent or ISDN_V120 according to
            // the transparent box.
            if (!(isInDataUpdate) && radioButtonIsdnV120.Checked == true)
            {
                if (checkBoxTransparentMode.Checked == true)
                {
                    myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V120_Transparent;
                }
                else
                {
                    myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V120;
                }
            }
        }
        #endregion
        #region checkBoxTransparentMode_CheckedChanged
        private void checkBoxTransparentMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                // Flips the transparent variant of the stored mode rather than reading the check box, so it
                // relies on the presenter and the check box being in step. With no known mode
                // stored, the mode becomes None.
                switch (myPresenter.RadioConnectionMode)
                {
                    case ConnectionMode.Analog:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.Analog_Transparent;
                        }
                        break;
                    case ConnectionMode.Analog_Transparent:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.Analog;
                        }
                        break;
                    case ConnectionMode.ISDN_V110:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V110_Transparent;
                        }
                        break;
                    case ConnectionMode.ISDN_V110_Transparent:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V110;
                        }
                        break;
                    // For example, with ISDN_V120 stored, checking the box stores
                    // ISDN_V120_Transparent, and clearing it again goes back to ISDN_V120.
                    case ConnectionMode.ISDN_V120:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V120_Transparent;
                        }
                        break;
                    case ConnectionMode.ISDN_V120_Transparent:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.ISDN_V120;
                        }
                        break;
                    default:
                        {
                            myPresenter.RadioConnectionMode = ConnectionMode.None;
                        }
                        break;
                }
             }
        }
        #endregion
        #region checkBoxEnableDataCompression_CheckedChanged
        private void checkBoxEnableDataCompression_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                // Writes the check state straight to the presenter, with no other effect on the
                // form.
                myPresenter.EnableDataCompression = checkBoxEnableDataCompression.Checked;
            }
        }
        #endregion
        #region checkBoxEnableHeaderCompression_CheckedChanged
        private void checkBoxEnableHeaderCompression_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                // Writes the check state straight to the presenter, like the data-compression
                // handler.
                myPresenter.EnableHeaderCompression = checkBoxEnableHeaderCompression.Checked;
            }
        }
        #endregion
        #region AuthenticationCheckBox_CheckedChanged
        /// <summary>
        /// All five authentication boxes share this handler. It recomputes the whole mask from
        /// every box rather than changing one bit, so after a click the stored value reflects all
        /// five boxes together.
        /// </summary>
        private void AuthenticationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!(isInDataUpdate))
            {
                myPresenter.AuthenticationProtocols = SelectedAuthenitcationProtocols();
            }
        }
        #endregion
    }
}
