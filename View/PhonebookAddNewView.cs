using System;
using System.Media;
using System.Windows.Forms;
using System.Drawing;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    ///<summary>
    ///  Phonebook view for adding a new phone-book entry
    ///</summary>
    public partial class PhonebookAddNewView : View.BlankForm, Gardetix.TeldaLor.Pcsw.Presenter.IPhonebookAddNewView
    {
        ///<summary>
        ///  Constructor.
        ///</summary>
        ///<param name="presenter">Presenter</param>
        public PhonebookAddNewView(IPhonebookAddNewPresenter presenter)
        {
            // Assigned first because LoadTheme, called at the end of the constructor, dereferences
            // myPresenter.PresenterCore.Theme.
            myPresenter = presenter;

            InitializeComponent();

            // set the localizable resource strings specific for this view
            SetLocalizableResources();

            // set the tool tips
            SetToolTips();

            // must be called before this.Show()
            LoadTheme();
        }

        #region private

        ///<summary>
        ///  This method is to be called from the constructor to set the localized strings 
        ///  for all GUI elements.
        ///</summary>
        private void SetLocalizableResources()
        {
            // set form title caption
            this.Text = PhonebookViews.PhonebookAddNewView_AddNewTitle;

            // set labels
            labelNewName.Text = PhonebookViews.PhonebookAddNewView_Label_Name;
            labelNewType.Text = PhonebookViews.PhonebookAddNewView_Label_Type;
            labelNewNumber.Text = PhonebookViews.PhonebookAddNewView_Label_Number;

            // set buttons
            buttonCancel.Text = PhonebookViews.PhonebookAddNewView_Button_Cancel;
            buttonAddNewEntry.Text = PhonebookViews.PhonebookAddNewView_Button_AddEntry;
            buttonModifyEntry.Text = PhonebookViews.PhonebookAddNewView_Button_ModifyEntry;
            buttonCancel1.Text = PhonebookViews.PhonebookAddNewView_Button_Cancel;

            // Change entry type
            comboBoxNewType.Items.Clear();
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Home);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Mobile);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Work);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Other);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_None);
            // Mobile is the default until Start assigns initialType.
            comboBoxNewType.SelectedIndex = 1;
        }

        ///<summary>
        /// This method is to be called from the constructor to load the 
        /// platforms theme and set the theme strings for all GUI elements.
        ///</summary>
        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }

        private void LoadThemeImages()
        {
            // The designer icon stays unless the theme supplies one.
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }

            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        private void LoadThemeColors()
        {
            // Ensure that the background image is not showed if 
            // the background color is different from the null color
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground !=
                myPresenter.PresenterCore.Theme.ColorNull)
            {
                // An explicit background colour takes precedence, so the panel image is removed to
                // let the colour show.
                PanelBody.BackgroundImage = null;
            }
            
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxNewName);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxNewNumber);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxNewType);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonAddNewEntry);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonCancel);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonModifyEntry);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonCancel1);
        }

        ///<summary>
        ///  Sets the tool tips.
        ///</summary>
       private void SetToolTips()
       {
           ViewUtilities.SetToolTip(
                 toolTip,
                 buttonAddNewEntry,
                 PhonebookViews.PhonebookAddNewView_ToolTip_Button_AddEntry);
           ViewUtilities.SetToolTip(
                 toolTip,
                 buttonModifyEntry,
                 PhonebookViews.PhonebookAddNewView_ToolTip_Button_ModifyEntry);
           ViewUtilities.SetToolTip(
                 toolTip,
                 textBoxNewName,
                 PhonebookViews.PhonebookAddNewView_ToolTip_TextBox_Name);
           ViewUtilities.SetToolTip(
                 toolTip,
                 comboBoxNewType,
                 PhonebookViews.PhonebookAddNewView_ToolTip_ComboBox_Type);
           ViewUtilities.SetToolTip(
                 toolTip,
                 textBoxNewNumber,
                 PhonebookViews.PhonebookAddNewView_ToolTip_TextBox_Number);
        }
        #endregion

        # region IPhonebookAddNewView Members

        ///<summary>
        ///  Starts the view and opens it. The presenter should call this method
        ///  externally after the <c>IMainPresenter.Start()</c> method.
        ///</summary>
        ///<param name="initialNumber">Initial number.</param>
        ///<param name="initialName">Initial Name</param>
        ///<param name="initialType">Initial type</param>
        ///<param name="whichTitle">
        ///  Choose which of the following titles
        ///  are to be used (translated) as the dialog box title
        ///  <list type="bullet">
        ///    <item>TextString_AddNew</item>
        ///    <item>TextString_ModifyEntry</item>
        ///  </list>
        ///</param>
        ///<param name="caller">Specify whether the caller is "ReadMessages"</param>
        public void Start(
            string initialNumber, 
            string initialName, 
            string initialType, 
            PhonebookViewControlText whichTitle,
            string caller)
        {
            // set form caption
            isModify = whichTitle == PhonebookViewControlText.ModifyEntry;
            if (isModify)
            {
                this.Text = PhonebookViews.PhonebookAddNewView_ModifyTitle;
            }

            // set the initial button states
            TxtNewNumber = initialNumber;
            TxtNewName = initialName;
            ComboNewType = initialType;

            buttonAddNewEntry.Visible = !isModify;
            buttonCancel.Visible = !isModify;
            
            buttonModifyEntry.Visible = isModify;
            buttonCancel1.Visible = isModify;
            
            // Reserves the same two characters as the non-"None" types in
            // comboBoxNewType_SelectedIndexChanged. It runs after ComboNewType is set, so it
            // replaces whatever limit that assignment's index change applied.
            textBoxNewName.MaxLength = myPresenter.MaxNameFieldLength - 2;

            // put buttons back in their proper positions for the view
            buttonModifyEntry.Top = buttonAddNewEntry.Top;
            buttonCancel1.Top = buttonCancel.Top;

            // adjust the form depending on the buttons we are using
            this.Height -= buttonCancel1.Height;

            // be sure and restore the window if it is minimized
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            // The caller is matched by exact, case-sensitive string comparison. Any other value
            // centres the dialog on the phonebook view.
            if (caller == "ReadMessages")
            {
                myPresenter.CenterOnReadMessageView();
            }
            else
            {
                myPresenter.CenterOnPhonebookView();
            }

            this.BringToFront();
            // ShowDialog blocks, so Start returns only after the dialog has closed.
            this.ShowDialog();
        }

        ///<summary>
        ///  Stops the view and closes it. The presenter should call this method
        ///  externally as part of the <c>IMainPresenter.Stop()</c>.
        ///</summary>
        public void Stop()
        {
            Close();
        }

        /// <summary>
        ///  Synchronizes the view.
        /// </summary>
        public void Synchronize()
        {
        }

        /// <summary>
        /// Gets the number of available types for this new entry
        /// </summary>
        /// <returns>Return the number of available entry types</returns>
        public int GetAvailableTypeCount()
        {
            return comboBoxNewType.Items.Count;
        }

        /// <summary>
        /// Gets the available type, based on index
        /// </summary>
        /// <param name="index">Index of the type in combo box</param>
        /// <returns>A translated string representation of the type</returns>
        public string GetAvailableType(int index)
        {
            // Valid indexes run from 0 to GetAvailableTypeCount() - 1. Anything outside that range
            // throws ArgumentOutOfRangeException.
            return comboBoxNewType.Items[index].ToString();
        }

        /// <summary>
        ///  Pops up a window with a message.
        /// </summary>
        /// <param name="whichText">
        ///   Pop up a message window with the message specified by the given strings
        /// </param>
        public void PopupInfoMessage(PhonebookViewControlText whichText)
        {
            System.Windows.Forms.MessageBox.Show(
            DataTranslation.PhonebookViewControlText(whichText),
            DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MsgNotice), 
            MessageBoxButtons.OK, 
            System.Windows.Forms.MessageBoxIcon.Asterisk);
        }


        /// <summary>
        /// Pops up a window with an error message
        /// </summary>
        /// <param name="whichText">
        /// Display an error message specified by the given strings
        /// </param>
        public void PopupErrorInfoMessage(PhonebookViewControlText whichText)
        {
            System.Windows.Forms.MessageBox.Show(
            DataTranslation.PhonebookViewControlText(whichText), 
            DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MsgError), 
            MessageBoxButtons.OK, 
            System.Windows.Forms.MessageBoxIcon.Hand);
        }
        
        /// <summary>
        ///   Gets the new number from this view box.
        /// </summary>
        ///<returns>New number</returns>
        public string GetNewNumber()
        {
            return textBoxNewNumber.Text;
        }

        /// <summary>
        ///   Sets the new number in the view box.
        /// </summary>
        ///<param name="newNumber">New number</param>
        public void SetNewNumber(string newNumber)
        {
            textBoxNewNumber.Text = newNumber;
        }
        # endregion

        private void PhonebookAddNew_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // Every way of closing, whether the Cancel buttons, Stop or the title bar, passes
            // through here and notifies the presenter.
            myPresenter.Stop();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public Card.PhonebookEntry RetrieveAddNewData()
        {
            Card.PhonebookEntry entry = new Card.PhonebookEntry(TxtNewName, ComboNewType, TxtNewNumber, -1);
            return entry;
        }

        private void buttonAddNewEntry_Click(object sender, EventArgs e)
        {
            myPresenter.ClickNewEntryAddButton();            
        }

        public void btnModifyEntry_Click(object sender, EventArgs e)
        {
            myPresenter.ClickModifyEntryButton();
        }

        private void btnClose1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Input

        private void txtNewNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // For help...
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickMenuHelp(this, "add_number.htm");
            }

            nonNumberEntered = false;
            // The next key counts as the first character when the box is empty, the caret is at
            // position 0, or the last mouse press or release landed within 8 pixels of the left
            // edge.
            firstChar = (textBoxNewNumber.Text.Length == 0 ||
                    mouseDownFirstChar ||
                    mouseUpFirstChar ||
                    textBoxNewNumber.SelectionStart == 0);
            // Disable invalid input...
            if (e.KeyCode != Keys.Return)
            {
                // Accept Plus sign/addition key as first character..
                // all others are non-numeric..
                if (e.Control == false)
                {
                    // Shift plus a top-row digit types a symbol, not a digit, so it is rejected.
                    // Numpad digits and Backspace always pass. Ctrl combinations are never
                    // flagged, so clipboard shortcuts keep working.
                    if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) || e.Shift == true)
                    {
                        if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                        {
                            if (e.KeyCode != Keys.Back)
                            {
                                // A plus key (Oemplus or Add) is accepted only as the first
                                // character. In any other position it is flagged like a letter.
                                if ((firstChar == false) ||
                                    ((e.KeyCode != Keys.Oemplus) &&
                                     (e.KeyCode != Keys.Add)))
                                {
                                    //Set isNonNumericEntred to true indicanting
                                    //non Numeric e.
                                    nonNumberEntered = true;
                                }
                            }
                        }
                    }
                }

                // An accepted key moves the caret past the start, so the mouse flags are cleared.
                // Otherwise a later plus key would still count as first.
                if (!nonNumberEntered)
                {
                    // this series of ifs needs to be here due
                    // to somehow being trigger for handleKeyUp
                    // and handleMouseUp
                    mouseDownFirstChar = false;
                    mouseUpFirstChar = false;
                }
            } 
            else
            {  // (e.KeyCode == Keys.Return)
                // The number box is not wired to OnKeyDownEvent, so it handles Return and F1
                // itself.
                if (isModify)
                {
                    this.btnModifyEntry_Click(sender, e);         
                }
                else
                {
                    this.buttonAddNewEntry_Click(sender, e);
                }
            }
        }

        private void txtNewNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyDown sets the flag and KeyPress suppresses the character. This relies on KeyDown
            // for the same key arriving first. Keys that raise no KeyPress, such as Delete or the
            // arrows, still work even when flagged.
            if (nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        private void txtNewNumber_MouseDown(object sender, MouseEventArgs e)
        {
            Point textLoc = new Point();
            textLoc = e.Location;

            // A press left of x = 8 counts as placing the caret before the first character, which
            // allows a leading plus.
            mouseDownFirstChar = (textLoc.X < 8) ? true : false;
        }

        private void txtNewNumber_MouseUp(object sender, MouseEventArgs e)
        {
            Point textLoc = new Point();
            textLoc = e.Location;

            mouseUpFirstChar = (textLoc.X < 8) ? true : false;
        }

        // handling invokation of help
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Visibility of the modify button matches isModify once Start has run, so the help
                // page follows the dialog's mode.
                if (this.buttonModifyEntry.Visible == true)
                {
                    myPresenter.ClickMenuHelp(this, "edit_number.htm");
                }
                else
                {
                    myPresenter.ClickMenuHelp(this, "add_number.htm");
                }
            }
            // convert to click event for enter key
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in any control wired to this handler submits, including while a Cancel
                // button has focus.
                if (isModify)
                {
                    this.btnModifyEntry_Click(sender, e);
                }
                else
                {
                    this.buttonAddNewEntry_Click(sender, e);
                }
            }
        }

        #endregion
        private void comboBoxNewType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing every typed character keeps the combo text limited to the listed types.
            // Selection still works through the list and the arrow keys.
            e.Handled = true;
        }

        private void PhonebookAddNewView_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void comboBoxNewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 4 is the "None" entry, the fifth item added in SetLocalizableResources.
            // Reordering those Add calls changes which type gets the full name length. For
            // example, with MaxNameFieldLength 20, "None" allows 20 characters and every other
            // type allows 18.
            if (comboBoxNewType.SelectedIndex == 4)
            {
                textBoxNewName.MaxLength = myPresenter.MaxNameFieldLength;
            }
            else
            {
                // 2 max chars are needed to mark 
                // the entry as something diff than "None"
                textBoxNewName.MaxLength = myPresenter.MaxNameFieldLength - 2;
                // Lowering MaxLength does not trim text that is already in the box, so overlong
                // names are cut here and the beep tells the user.
                if (textBoxNewName.TextLength > textBoxNewName.MaxLength)
                {
                    textBoxNewName.Text = textBoxNewName.Text.Substring(0, textBoxNewName.MaxLength);
                    SystemSounds.Beep.Play();
                }
            }
        }

        private void textBoxNewNumber_TextChanged(object sender, EventArgs e)
        {
            // This also fires for programmatic changes, such as the assignment in Start and calls
            // to SetNewNumber.
            myPresenter.NewNumberChanged();
        }
    }
}
