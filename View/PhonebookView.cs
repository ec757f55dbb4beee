using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Public methods that wrap their work in Invoke may be called from any thread. Their partners
    /// (UNConnectGrid, UpdateDataGrid, ShowStatus, Enable1 and the like) touch controls directly
    /// and must run on the UI thread. Invoke throws InvalidOperationException while the control's
    /// handle has not been created.
    /// </summary>
    public class PhonebookView : BlankForm, IPhonebookView
    {
        private IPhonebookPresenter myPresenter;
        /// <summary>
        /// The scroll position saved by UNConnectGrid when the grid is unbound.
        /// </summary>
        private int currFirstRow;
        /// <summary>
        /// Written on the calling thread in Disconnect and Synchronize, not only on the UI thread.
        /// </summary>
        private bool myGridIsConnected;

        /// <summary>
        /// whether the phonebook data is connected to the data grid.
        /// </summary>
        public bool GridIsConnected
        {
            get { return myGridIsConnected; }
            set { myGridIsConnected = value; }
        }

        /// <summary>
        /// cutom constructor for phonebook screen
        /// </summary>
        /// <param name="presenter">the corresponding presenter</param>
        public PhonebookView(IPhonebookPresenter presenter)
        {
            // Stored first because LoadTheme, at the end of the constructor, reads
            // myPresenter.PresenterCore.Theme.
            myPresenter = presenter;

            InitializeComponent();

            myGridIsConnected = false;

            this.dataGridViewPhonebook.BackgroundColor = ViewSkin.BackgroundColor;

            toolStripMain.BackColor = ViewSkin.ToolStripColor;
            menuStripMain.BackColor = ViewSkin.ToolStripColor;

            // AddStrip cuts the phonebooks image into pieces of ImageSize, 32 by 32, which
            // InitializeComponent sets, so this must follow it. The strip must be 32 pixels high
            // and a multiple of 32 wide, or AddStrip throws ArgumentException. Piece 0 goes to the
            // SIM button and piece 1 to the saved one.
            imageList.Images.AddStrip(Properties.Resources.phonebooks);
            toolStripButtonSimBookSelect.Image = imageList.Images[0];
            toolStripButtonSavedBookSelect.Image = imageList.Images[1];

            // Runs after InitializeComponent so the resource texts replace the designer's
            // defaults.
            SetLocalizableResources();
            SetToolTips();

            // The theme is applied last, so anything it sets wins over the ViewSkin colors above.
            LoadTheme();
        }


        #region Theme Management

        /// <summary>
        /// Load icon and background image for the current screen (and all 
        /// subcontrols).
        /// </summary>
        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }


        /// <summary>
        /// Load icon and background image for the current screen (and all 
        /// subcontrols).
        /// </summary>
        private void LoadThemeImages()
        {
            // window icon
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                // Without a theme icon, the icon loaded by InitializeComponent stays.
                this.Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }
            LoadTheme(myPresenter.PresenterCore.Theme);
        }


        /// <summary>
        /// Load colors for the current screen (and all subcontrols).
        /// </summary>
        private void LoadThemeColors()
        {
            //remove background if user wants specific backcolor
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground !=
                myPresenter.PresenterCore.Theme.ColorNull)
            {
                // A theme color other than ColorNull asks for a plain background, which the panel
                // image would otherwise cover.
                PanelBody.BackgroundImage = null;
            }

            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToMenuStrip(menuStripMain);
            myPresenter.PresenterCore.Theme.AddColorToToolStrip(toolStripMain);
            myPresenter.PresenterCore.Theme.AddColorToStatusStrip(phonebookViewStatusStrip);
            myPresenter.PresenterCore.Theme.AddColorToToolStripStatusLabel(statusLabel);
            myPresenter.PresenterCore.Theme.AddColorToDataGridView(dataGridViewPhonebook);
            myPresenter.PresenterCore.Theme.AddColorToDataGridView(dataGridViewPhonebookHeader);
            myPresenter.PresenterCore.Theme.AddColorToPhonebookLeftPanel(toolStripPhonebooks);
            myPresenter.PresenterCore.Theme.AddColorToToolStripTextBox(toolStripFindTextBox);
        }
        #endregion


        #region localization
        private void SetLocalizableResources()
        {
            // Text for the screen itself.
            this.Text = Resources.PhonebookViews.PhonebookView_Title;

            // Menu items.
            this.toolStripMenuItemFile.Text = Resources.PhonebookViews.PhonebookView_MenuItem_File;
            this.toolStripMenuItemEdit.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Edit;
            this.toolStripMenuItemHelp.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Help;
            this.toolStripMenuItemExit.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Exit;
            this.toolStripMenuItemDelete.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Delete;
            this.toolStripMenuItemAboutWirelessManager.Text = Resources.PhonebookViews.PhonebookView_MenuItem_AboutWirelessManager;
            this.toolStripMenuItemAboutPhonebook.Text = Resources.PhonebookViews.PhonebookView_MenuItem_AboutThisWindow;
            this.toolStripMenuItemImport.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Import;
            this.toolStripMenuItemExport.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Export;
            this.toolStripMenuItemAddNew.Text = Resources.PhonebookViews.PhonebookView_MenuItem_AddNew;
            this.toolStripMenuItemActions.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Action;
            this.toolStripMenuItemCopyTo.Text = Resources.PhonebookViews.PhonebookView_MenuItem_CopyTo;
            this.toolStripMenuItemMoveTo.Text = Resources.PhonebookViews.PhonebookView_MenuItem_MoveTo;
            this.toolStripMenuItemFind.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Find;
            this.toolStripMenuItemSelectAll.Text = Resources.PhonebookViews.PhonebookView_MenuItem_SelectAll;
            this.toolStripMenuItemCreateMessage.Text = Resources.PhonebookViews.PhonebookView_MenuItem_NewSmsMessage;
            this.toolStripMenuItemMergeWithExisting.Text = Resources.PhonebookViews.PhonebookView_MenuItem_MergeWithExisting;
            this.toolStripMenuItemReplaceExisting.Text = Resources.PhonebookViews.PhonebookView_MenuItem_ReplaceExisting;
            this.toolStripMenuItemModify.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Modify;

            // Toolbar items.
            this.toolStripButtonNew.Text = Resources.PhonebookViews.PhonebookView_MenuItem_AddNew;
            this.toolStripButtonDelete.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Delete;
            this.toolStripButtonModify.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Modify;
            this.toolStripButtonCopy.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Copy;
            this.toolStripButtonMove.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Move;
            // Find captions carry a trailing colon, and SetFindControlCaptions appends one the
            // same way.
            this.toolStripButtonFind.Text = Resources.PhonebookViews.PhonebookView_MenuItem_Find + ":";
            this.toolStripButtonSelectAll.Text = Resources.PhonebookViews.PhonebookView_MenuItem_SelectAll;
            this.toolStripButtonNewMessage.Text = Resources.PhonebookViews.PhonebookView_MenuItem_New;
            this.toolStripButtonSimBookSelect.Text = Resources.PhonebookViews.PhonebookView_BookToolStripItem_SimPhonebook;
            this.toolStripButtonSavedBookSelect.Text = Resources.PhonebookViews.PhonebookView_BookToolStripItem_SavedPhonebook;
        }
        #endregion

        /// <summary>
        /// maximize's the screen and brings it to the front
        /// </summary>
        public void Start()
        {
            Show();
            // Show alone does not restore a minimized form. BringToFront then raises it above
            // other windows.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            BringToFront();
        }


        /// <summary>
        /// set the tool tips on the phonebook view screen.
        /// </summary>
        private void SetToolTips()
        {
            // Tool tips for buttons on the toolbar.
            this.toolStripButtonNew.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_New;
            this.toolStripButtonDelete.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_Delete;
            this.toolStripButtonModify.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_Modify;
            this.toolStripButtonCopy.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_Copy;
            this.toolStripButtonMove.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_Move;
            this.toolStripButtonFind.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_Find;
            this.toolStripButtonSelectAll.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_SelectAll;
            this.toolStripButtonNewMessage.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_NewMessage;
            this.toolStripFindTextBox.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripTextBox_Find;
            this.toolStripButtonSimBookSelect.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_SimBookSelect;
            this.toolStripButtonSavedBookSelect.ToolTipText = Resources.PhonebookViews.PhonebookView_ToolTip_ToolStripButton_SavedBookSelect;
        }


        /// <summary>
        /// hide view
        /// </summary>
        public void Stop()
        {
            // Only hides the form, so its controls and binding survive and Start can show it
            // again.
            this.Hide();
        }


        /// <summary>
        /// disconnect the phonebook data from the data-grid view
        /// </summary>
        public void Disconnect()
        {
            // The flag is cleared before the grid is unbound, and Synchronize sets it only after
            // binding. So GridIsConnected is never true while the grid has no data source. Invoke
            // blocks until the UI thread has run the delegate.
            myGridIsConnected = false;

            // prevents cross-thread error
            dataGridViewPhonebook.Invoke(
                new SetFunction(UNConnectGrid));
        }


        /// <summary>
        /// disconnect the phonebook data from the data grid
        /// </summary>
        public void UNConnectGrid()
        {
            // Read the scroll position before the data source is cleared, while it still refers to
            // the rows of the old binding.
            currFirstRow = dataGridViewPhonebook.FirstDisplayedScrollingRowIndex;
            dataGridViewPhonebook.DataSource = null;
            dataGridViewPhonebookHeader.Visible = false;
        }


        /// <summary>
        /// Call the set level method to set the data gride view enable 
        /// property.
        /// </summary>
        /// <param name="enable">the desired data-grid-view state of 
        /// enable</param>
        ///
        public void DataGridEnable(bool enable)
        {
            // prevents cross-thread error
            dataGridViewPhonebook.Invoke(
                new SetBooleanFunction(EnableDataGrid),
                new object[] { enable });
        }


        /// <summary>
        /// Set the enable property on the data grid view.
        /// </summary>
        /// <param name="enable">the desired boolean val to set it to</param>
        public void EnableDataGrid(bool enable)
        {
            dataGridViewPhonebook.Enabled = enable;
        }


        /// <summary>
        /// Synchronize phonebook data with ByteStream
        /// </summary>
        public void Synchronize()
        {
            // prevents cross-thread error
            dataGridViewPhonebook.Invoke(
                new SetFunction(UpdateDataGrid));

            // This runs only after Invoke has returned, that is after UpdateDataGrid has bound the
            // grid on the UI thread.
            myGridIsConnected = true;
        }


        /// <summary>
        /// Update the gridview properties to reflect the contents of the 
        /// gridview
        /// </summary>
        public void UpdateDataGrid()
        {
            // The header is shown as the grid is bound; UNConnectGrid hides it again.
            dataGridViewPhonebookHeader.Visible = true;

            //Bind new list to the grid
            dataGridViewPhonebook.DataSource = myPresenter.GridDisplayData;

            // Setting RowHeaderSelect and then FullRowSelect turns the second assignment into a
            // real change, even though the designer already set FullRowSelect. Keep both lines in
            // this order so the rebound grid always ends in full-row selection.
            dataGridViewPhonebook.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            dataGridViewPhonebook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Columns are found by the names "Name", "Type", "Number" and "SimIndex", which come
            // from the properties of GridDisplayData. The name indexer returns null for an unknown
            // name, so renaming one of those properties makes the next use throw
            // NullReferenceException.
            int nameIndex = dataGridViewPhonebook.Columns["Name"].Index;
            int typeIndex = dataGridViewPhonebook.Columns["Type"].Index;
            int numberIndex = dataGridViewPhonebook.Columns["Number"].Index;

            //set the column display order
            dataGridViewPhonebook.Columns[nameIndex].DisplayIndex = 0;
            dataGridViewPhonebook.Columns[typeIndex].DisplayIndex = 1;
            dataGridViewPhonebook.Columns[numberIndex].DisplayIndex = 2;

            // Name gets half the grid width and Type a sixth, both by integer division, and Number
            // fills what is left. With the designer width of 741, Name is 370, Type is 123, and
            // Number gets about 248 less the borders and scroll bar.
            dataGridViewPhonebook.Columns[nameIndex].Width =
                dataGridViewPhonebook.Width / 2;

            dataGridViewPhonebook.Columns[typeIndex].Width =
                dataGridViewPhonebook.Width / 6;

            dataGridViewPhonebook.Columns[numberIndex].AutoSizeMode =
                            DataGridViewAutoSizeColumnMode.Fill;

            //hide SimIndex column, it is not necessary for user to view it
            dataGridViewPhonebook.Columns["SimIndex"].Visible = false;

            //Unselect all rows
            if (dataGridViewPhonebook.Rows.Count > 0)
                dataGridViewPhonebook.Rows[0].Selected = false;

            // The header strip is a separate grid whose columns 0, 1 and 2 stand for Name, Type
            // and Number. Its widths are copied from the data grid so each caption sits over its
            // column, and Number fills in both grids.
            dataGridViewPhonebookHeader.Columns[0].HeaderText = MiscStrings.PhonebookColHeader_Name;
            dataGridViewPhonebookHeader.Columns[1].HeaderText = MiscStrings.PhonebookColHeader_Type;
            dataGridViewPhonebookHeader.Columns[2].HeaderText = MiscStrings.PhonebookColHeader_Number;
            dataGridViewPhonebookHeader.Columns[0].Width = dataGridViewPhonebook.Columns[nameIndex].Width;
            dataGridViewPhonebookHeader.Columns[1].Width = dataGridViewPhonebook.Columns[typeIndex].Width;
            dataGridViewPhonebookHeader.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Rows[0] exists only through the new-row placeholder, since this grid has no data
            // source and AllowUserToAddRows is left at its default.
            dataGridViewPhonebookHeader.Rows[0].Selected = true;

            // The array must hold at least three entries, indexed like the header columns: 0 Name,
            // 1 Type, 2 Number. A shorter array throws IndexOutOfRangeException.
            SortOrder[] glyphArray = myPresenter.ReturnCurrentSortOrderGlyphs();
            dataGridViewPhonebookHeader.Columns[0].HeaderCell.SortGlyphDirection = glyphArray[0];
            dataGridViewPhonebookHeader.Columns[1].HeaderCell.SortGlyphDirection = glyphArray[1];
            dataGridViewPhonebookHeader.Columns[2].HeaderCell.SortGlyphDirection = glyphArray[2];

        }


        /// <summary>
        /// Call the invoke function to toggle the phonebook list header 
        /// visibility.
        /// </summary>
        /// <param name="show">the user desired header visibility</param>
        public void ShowPhonebookHeader(bool show)
        {
            // Any control created on the UI thread can carry the Invoke, so labelStatus and
            // dataGridViewPhonebook serve equally here.
            labelStatus.Invoke(
                new SetBooleanFunction(ShowPHeader),
                new object[] { show });
        }


        /// <summary>
        /// show or hide the phonebook list header
        /// </summary>
        /// <param name="show">user desired visibility</param>
        public void ShowPHeader(bool show)
        {
            dataGridViewPhonebookHeader.Visible = show;
        }


        /// <summary>
        /// set the phonebook staus values
        /// </summary>
        /// <param name="bookType">the phonebook type</param>
        /// <param name="state">the phonebook synch state</param>
        public void ShowPhonebookStatus(PhonebookType bookType, PhonebookDataState state)
        {
            // True once the SIM book is read (Ready), the saved book holds entries (Normal) or
            // either book is known to be empty (Empty), so a first entry can be added or imported.
            bool enableToolbar = ((state == PhonebookDataState.Ready)
                || (state == PhonebookDataState.Normal)
                || (state == PhonebookDataState.Empty));

            // Also true while the SIM book is still being read (PbInitializing).
            bool toolbarFindEnable = enableToolbar
                || (state == PhonebookDataState.PbInitializing);

            // prevents cross-thread error
            labelStatus.Invoke(
                new SetStringFunction(ShowStatus),
                new object[] {
                    DataTranslation.PhonebookTypeDescription(bookType) + " " +
                    DataTranslation.PhonebookStateDescription(state) });

            // set if command menu items are enabled
            labelStatus.Invoke(
                new SetBooleanFunction(Enable1),
                new object[] { toolbarFindEnable });

            // set if command menu items are enabled
            labelStatus.Invoke(
                new SetBooleanFunction(Enable2),
                new object[] { enableToolbar });
        }


        /// <summary>
        /// Set the status label on the phonebook screen.
        /// </summary>
        /// <param name="statusMsg">the current status to set</param>
        public void ShowStatus(string statusMsg)
        {
            labelStatus.Text = statusMsg;
        }


        /// <summary>
        /// Enable some of the controls.
        /// </summary>
        /// <param name="enab">wether to enable or not.</param>
        public void Enable1(bool enab)
        {
            // Select-all and find controls switch together, on the toolbar and in the menu alike.
            toolStripButtonSelectAll.Enabled = enab;
            toolStripButtonFind.Enabled = enab;
            toolStripMenuItemFind.Enabled = enab;
            toolStripMenuItemSelectAll.Enabled = enab;
            toolStripFindTextBox.Enabled = enab;
        }


        /// <summary>
        /// toggle availablity of more commands in the command menu.
        /// </summary>
        /// <param name="enab">showing commands</param>
        public void Enable2(bool enab)
        {
            // Add, import and export switch together.
            toolStripButtonNew.Enabled = enab;
            toolStripMenuItemAddNew.Enabled = enab;
            toolStripMenuItemExport.Enabled = enab;
            toolStripMenuItemImport.Enabled = enab;
        }



        /// <summary>
        /// display that the sim phonebook is slected instead of the saved 
        /// phonebook
        /// </summary>
        /// <param name="howManySim">the number of items in the phonebook</param>
        /// <param name="maxSimSize">the max size of the sim phonebook</param>
        /// <param name="howManySaved">the number of items in the saved 
        /// phonebook</param>
        public void ShowSimPhonebookSelected(int howManySim, int maxSimSize, int howManySaved)
        {
            // prevents cross-thread error
            labelStatus.Invoke(
                new SetFunction3Int(SimSelectShow),
                new object[] {
                    howManySim,
                    maxSimSize,
                    howManySaved });

        }


        /// <summary>
        /// show that the sim phone book is opened.
        /// </summary>
        /// <param name="howManySim">the number of sim book items</param>
        /// <param name="maxSimSize">the maximum numebr of store size on the 
        /// sim</param>
        /// <param name="howManySaved">the number of items in the saved 
        /// phonebook</param>
        public void SimSelectShow(int howManySim, int maxSimSize, int howManySaved)
        {
            // The SIM button is highlighted and the saved button cleared. The Copy To and Move To
            // texts are chosen for the SIM book as source.
            this.toolStripButtonSimBookSelect.BackColor = Color.LightGreen;
            this.toolStripButtonSavedBookSelect.BackColor = Color.Transparent;
            this.toolStripMenuItemCopyTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ItemsToSavedMenuText);
            this.toolStripMenuItemMoveTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ItemsToPhoneMenuText);

            // Already on the UI thread here, so the Invoke inside runs the update synchronously.
            UpdatePhonebookCountDisplays(howManySim, maxSimSize, howManySaved);
        }


        /// <summary>
        /// Show the popup window
        /// </summary>
        /// <param name="whichText">the name of the message</param>
        /// <param name="count">the number of items being copied</param>
        public void PopupInfoMessage(PhonebookViewControlText whichText, int count)
        {
            // get the message the caller requested, insert the count.
            string message = string.Format(
                DataTranslation.PhonebookViewControlText(whichText),
                count);

            // The resource text used above may hold only the {0} placeholder. A higher index makes
            // string.Format throw FormatException.
            MessageBox.Show(
                message,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.InfoMessageCaption),
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }


        /// <summary>
        /// Show the message plus another in a box
        /// </summary>
        /// <param name="whichText1">the first message</param>
        /// <param name="count1">the message count</param>
        /// <param name="whichText2">the second message</param>
        /// <param name="count2">the message count</param>
        public void PopupInfoDoubleMessage(
            PhonebookViewControlText whichText1, int count1,
            PhonebookViewControlText whichText2, int count2)
        {
            // get the messages the caller requested, insert the counts.
            string message1 = string.Format(
                DataTranslation.PhonebookViewControlText(whichText1),
                count1);
            // Same rule as above: each text may use only {0}.
            string message2 = string.Format(
                DataTranslation.PhonebookViewControlText(whichText2),
                count2);

            // The two formatted texts go on separate lines in one box.
            MessageBox.Show(
                message1 + "\r\n" + message2,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.InfoMessageCaption),
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }


        /// <summary>
        /// popup error alert.
        /// </summary>
        /// <param name="whichText">the type of error message</param>
        public void PopupErrorInfoMessage(PhonebookViewControlText whichText)
        {
            // get the message the caller requested; a {0} in it takes the text searched for.
            string message = string.Format(
                DataTranslation.PhonebookViewControlText(whichText), RetrieveFindText());

            MessageBox.Show(
                message,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ErrorMessageCaption),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }


        /// <summary>
        /// show popup that requires confirmation
        /// </summary>
        /// <param name="whichText">the type of confirmation</param>
        /// <param name="howMany">how many items selected</param>
        /// <returns>the button the user chose</returns>
        public DialogResult PopupConfirmMessage(PhonebookViewControlText whichText, int howMany)
        {
            // get the message the caller requested, insert the count.
            string message =
                string.Format(
                DataTranslation.PhonebookViewControlText(whichText),
                    howMany);

            // With YesNo buttons the result is DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(
                message,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ConfirmMessageCaption),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }


        /// <summary>
        /// update the displayed statistics for the phonebook.
        /// </summary>
        /// <param name="howManySim">the count of entries in the sim 
        /// phonebook.</param>
        /// <param name="maxSimSize">the max amount the sim phonebook can hold.</param>
        /// <param name="howManySaved">the count of entries the saved phonebook 
        /// has.</param>
        public void UpdatePhonebookCountDisplays(
               int howManySim, int maxSimSize, int howManySaved)
        {
            // prevents cross-thread error
            dataGridViewPhonebook.Invoke(
                new SetFunction3Int(DisplayCountUpdate),
                new object[] {
                    howManySim,
                    maxSimSize,
                    howManySaved });
        }


        /// <summary>
        /// Update the display of the phonebook counts.
        /// </summary>
        /// <param name="howManySim">the amount of items in the sim 
        /// phonebook</param>
        /// <param name="maxSimSize">the max amount the sim can hold</param>
        /// <param name="howManySaved">the amount the saved phonebook is 
        /// holding</param>
        public void DisplayCountUpdate(int howManySim, int maxSimSize, int howManySaved)
        {
            // Example: 12 entries on a SIM that holds 250 gives the SIM description followed by "
            // (12/250)".
            this.toolStripButtonSimBookSelect.Text = DataTranslation.PhonebookTypeDescription(PhonebookType.SimPhonebook)
                + " (" + howManySim.ToString() + "/" + maxSimSize.ToString() + ")";
            // The saved book shows only its count, for example " (40)", since no maximum is passed
            // for it.
            this.toolStripButtonSavedBookSelect.Text = DataTranslation.PhonebookTypeDescription(PhonebookType.SavedPhonebook)
                + " (" + howManySaved.ToString() + ")";
        }


        /// <summary>
        /// activate the phone book that is saved.
        /// </summary>
        /// <param name="howManySim">the amount of items in the sim 
        /// phonebook</param>
        /// <param name="maxSimSize">the max amount the sim can hold</param>
        /// <param name="howManySaved">count of how many items we've got saved.</param>
        public void ShowSavedPhonebookSelected(int howManySim, int maxSimSize, int howManySaved)
        {
            // prevents cross-thread error
            labelStatus.Invoke(
                new SetFunction3Int(SavedSelectShow),
                new object[] {
                    howManySim,
                    maxSimSize,
                    howManySaved});
        }


        /// <summary>
        /// change the color scheme to show that saved phonebook is selected.
        /// </summary>
        /// <param name="howManySim">the amount of items in the sim 
        /// phonebook</param>
        /// <param name="maxSimSize">the max amount the sim can hold</param>
        /// <param name="howManySaved">the amount in the saved phonebook
        /// </param>
        public void SavedSelectShow(int howManySim, int maxSimSize, int howManySaved)
        {
            this.toolStripButtonSimBookSelect.BackColor = Color.Transparent;
            // Mirror of SimSelectShow: the saved button is highlighted and the menu texts are
            // chosen for the saved book as source.
            this.toolStripButtonSavedBookSelect.BackColor = Color.LightGreen;

            this.toolStripMenuItemCopyTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ItemsToSimMenuText);
            this.toolStripMenuItemMoveTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MoveItemsToSimMenuText);

            UpdatePhonebookCountDisplays(howManySim, maxSimSize, howManySaved);
        }


        /// <summary>
        /// see if a row in the data grid view is selected.
        /// </summary>
        /// <param name="rowIndex">the particular row to be checked</param>
        /// <returns>if the row is selected</returns>
        public bool IsRowSelected(int rowIndex)
        {
            // Not marshalled, so call it on the UI thread. An index outside 0 to Rows.Count-1
            // throws ArgumentOutOfRangeException.
            return dataGridViewPhonebook.Rows[rowIndex].Selected;
        }


        /// <summary>
        /// return the current scroll position
        /// </summary>
        /// <returns>the first displayed row index</returns>
        public int CurrentScrollPosition()
        {
            // Not marshalled. Returns -1 when the grid displays no rows.
            return dataGridViewPhonebook.FirstDisplayedScrollingRowIndex;
        }


        /// <summary>
        /// select the desired row and focus it.
        /// </summary>
        /// <param name="rowIndex">the row to select</param>
        public void SelectAndScrollTo(int rowIndex)
        {
            // Only negative indexes are filtered. An index at or past Rows.Count still throws
            // inside ScrollAndSelect, and Invoke passes that exception back to this caller.
            if (rowIndex >= 0)  // will be negative if not found.
            {
                // The row is added to whatever is already selected; other rows are left as they
                // are.
                dataGridViewPhonebook.Invoke(
                    new SetFunctionInt(ScrollAndSelect),
                    new object[] { rowIndex });
            }
        }


        /// <summary>
        /// scroll and select the row at the desired index
        /// </summary>
        /// <param name="rowIndex">the index to check</param>
        public void ScrollAndSelect(int rowIndex)
        {
            // select the row.
            dataGridViewPhonebook.Rows[rowIndex].Selected = true;
            // scroll the view to it.
            dataGridViewPhonebook.FirstDisplayedScrollingRowIndex = rowIndex;
        }


        /// <summary>
        /// scroll to a row without selecting it.
        /// </summary>
        /// <param name="rowIndex">the index of the row to scroll to</param>
        public void ScrollToWithoutSelect(int rowIndex)
        {
            // Negative means not found. Any other out-of-range index throws inside ScrollNoSelect.
            if (rowIndex >= 0)  // will be negative if not found.
            {
                dataGridViewPhonebook.Invoke(
                    new SetFunctionInt(ScrollNoSelect),
                    new object[] { rowIndex });
            }
        }


        /// <summary>
        /// scroll to the desired row.
        /// </summary>
        /// <param name="rowIndex">the index of the row</param>
        public void ScrollNoSelect(int rowIndex)
        {
            // scroll the view to it.
            dataGridViewPhonebook.FirstDisplayedScrollingRowIndex = rowIndex;
        }


        /// <summary>
        /// deselect the particular row in the view
        /// </summary>
        /// <param name="rowIndex">the index of the row to deselct</param>
        public void DeselectRow(int rowIndex)
        {
            dataGridViewPhonebook.Invoke(
                new SetFunctionInt(RowDeselect),
                new object[] { rowIndex });
        }


        /// <summary>
        /// deselect the desired row.
        /// </summary>
        /// <param name="rowIndex">the row to deselect</param>
        public void RowDeselect(int rowIndex)
        {
            // Not marshalled itself; DeselectRow is the thread-safe entry.
            dataGridViewPhonebook.Rows[rowIndex].Selected = false;
        }


        /// <summary>
        /// cancel all selected phonebook rows.
        /// </summary>
        public void CancelRowSelections()
        {
            dataGridViewPhonebook.Invoke(
                new SetFunction(RowSelectCancel));
        }


        /// <summary>
        /// deselect all the selected row
        /// </summary>
        public void RowSelectCancel()
        {
            // Clears rows one at a time; in full-row mode that empties the whole selection.
            foreach (DataGridViewRow theRow in dataGridViewPhonebook.Rows)
                theRow.Selected = false;
        }


        /// <summary>
        /// Select all rows in the phonebook view.
        /// </summary>
        public void SelectAllRows()
        {
            dataGridViewPhonebook.Invoke(
                new SetFunction(AllRowSelect));
        }


        /// <summary>
        /// select all the rows.
        /// </summary>
        public void AllRowSelect()
        {
            foreach (DataGridViewRow theRow in dataGridViewPhonebook.Rows)
                theRow.Selected = true;
        }


        /// <summary>
        /// Enable the toolbar buttons for items.
        /// </summary>
        /// <param name="enable">if to enable the buttons or not.</param>
        public void EnableToolbarItemButtons(bool enable)
        {
            // prevents cross-thread error
            labelStatus.Invoke(
                new SetBooleanFunction(EnableItemButtons),
                new object[] { enable });
        }

        /// <summary>
        /// Enable item buttons on the screen
        /// </summary>
        /// <param name="enable">wether or not to enable button</param>
        public void EnableItemButtons(bool enable)
        {
            // Every command that acts on chosen entries switches together, on the toolbar and in
            // the menu.
            toolStripButtonDelete.Enabled = enable;
            toolStripButtonModify.Enabled = enable;
            toolStripButtonCopy.Enabled = enable;
            toolStripButtonMove.Enabled = enable;
            toolStripButtonNewMessage.Enabled = enable;

            toolStripMenuItemDelete.Enabled = enable;
            toolStripMenuItemModify.Enabled = enable;
            toolStripMenuItemCopyTo.Enabled = enable;
            toolStripMenuItemMoveTo.Enabled = enable;
            toolStripMenuItemCreateMessage.Enabled = enable;
        }


        /// <summary>
        /// set the captions of the find controls.
        /// </summary>
        /// <param name="whichCaption">the caption text to set</param>
        public void SetFindControlCaptions(PhonebookViewControlText whichCaption)
        {
            // prevents cross-thread error
            labelStatus.Invoke(
                new SetStringFunction(FindControlCaptionSet),
                new object[] { DataTranslation.PhonebookViewControlText(whichCaption) + ":" });
        }


        /// <summary>
        /// Set the find control caption
        /// </summary>
        /// <param name="caption">set the captions to</param>
        public void FindControlCaptionSet(string caption)
        {
            this.toolStripButtonFind.Text = caption;
            // The menu item gets the colon as well, since both share one caption.
            this.toolStripMenuItemFind.Text = caption;
        }

        /// <summary>
        /// return the phonebook data at the desired row
        /// </summary>
        /// <param name="rowIndex">the row index to grab</param>
        /// <returns>the phonebook card data</returns>
        public PhonebookEntry RetrieveRowData(int rowIndex)
        {
            // Cells are read by column name, and rowIndex counts rows as they appear in the grid.
            // A null cell value throws NullReferenceException. int.Parse throws FormatException if
            // SimIndex is not integer text.
            string name = dataGridViewPhonebook[dataGridViewPhonebook.Columns["Name"].Index, rowIndex].Value.ToString();
            string type = dataGridViewPhonebook[dataGridViewPhonebook.Columns["Type"].Index, rowIndex].Value.ToString();
            string number = dataGridViewPhonebook[dataGridViewPhonebook.Columns["Number"].Index, rowIndex].Value.ToString();
            int simIndex = int.Parse(dataGridViewPhonebook[dataGridViewPhonebook.Columns["SimIndex"].Index, rowIndex].Value.ToString());
            PhonebookEntry resultantData = new PhonebookEntry(name, type, number, simIndex);

            return resultantData;
        }


        /// <summary>
        /// retrieve the find text.
        /// </summary>
        /// <returns>the seacrching text</returns>
        public string RetrieveFindText()
        {
            // Read on the calling thread, without Invoke.
            return this.toolStripFindTextBox.Text;
        }


        /// <summary>
        /// let the user type a name for the export file.
        /// </summary>
        public string ReturnExportFileName()
        {
            // Cleared first, as for import: a cancelled dialog returns an empty name.
            saveFileDialog.FileName = String.Empty;
            saveFileDialog.ShowDialog();
            return saveFileDialog.FileName;
        }


        public string ReturnImportFileName()
        {
            // Cleared first because the designer sets FileName to "openFileDialog1". Since the
            // ShowDialog result is not checked, an empty return is how a cancelled dialog reaches
            // the caller.
            openFileDialog.FileName = String.Empty;
            openFileDialog.ShowDialog();
            return openFileDialog.FileName;
        }


        /// <summary>
        /// the sim phonebook toolbar icon responds to mouse click
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripSIMBookSel_Click(object sender, EventArgs e)
        {
            // The book switch runs first, and ChangeFindTextString then runs against the new
            // selection.
            myPresenter.ClickSimPhonebookIcon();
            myPresenter.ChangeFindTextString(); // select text.
        }


        /// <summary>
        /// the saved phonebook toolbar icon responds to mouse click
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripSavedBookSel_Click(object sender, EventArgs e)
        {
            myPresenter.ClickSavedPhonebookIcon();
            myPresenter.ChangeFindTextString(); // select text.
        }


        /// <summary>
        /// User has click the column header of the datagrid
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the args</param>
        void dataGridViewPhonebookHeader_ColumnHeaderMouseClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            // The column is passed by its caption text, which UpdateDataGrid set from MiscStrings,
            // not by index, together with the glyph currently shown.
            myPresenter.ClickDataGridColHeader(
                dataGridViewPhonebookHeader.Columns[e.ColumnIndex].HeaderText,
                dataGridViewPhonebookHeader.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection);
        }


        /// <summary>
        /// cancel the cell editing.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void myDataGrid_CellBeginEdit(object sender,
            DataGridViewCellCancelEventArgs e)
        {
            // dobule click should just do "modify" instead of cell editing.
            // do nothing here, the "cell clicked" event is better.
        }


        /// <summary>
        /// cancel additonal double click event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void myDataGrid_CellEndEdit(object sender,
            DataGridViewCellEventArgs e)
        {
            // do nothing here; prevents standard Cell Edit from occurring.
        }


        private void dataGridViewPhonebook_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CancelRowSelections();
        }


        /// <summary>
        /// handle a double click on a cell content.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void dataGridViewPhonebook_CellDoubleClick(object sender,
            DataGridViewCellEventArgs e)
        {
            myPresenter.CellContentDoubleClick();
        }


        /// <summary>
        /// checks the datagridview selection.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void dataGridViewPhonebook_SelectionChanged(object sender, EventArgs e)
        {
            // Changes to the data source can raise SelectionChanged too. Forwarding only while a
            // source is bound keeps the presenter out of it while UNConnectGrid empties the grid.
            if (dataGridViewPhonebook.DataSource != null)
            {
                myPresenter.SelectionChanged();
            }
        }


        /// <summary>
        /// show or hide the progress bar control.
        /// </summary>
        /// <param name="show">if to show the control or not</param>
        public void ShowProgressBar(bool show)
        {
            // prevents cross-thread error
            labelStatus.Invoke(
                new SetBooleanFunction(ProgressBarShow),
                new object[] { show });
        }

        /// <summary>
        /// set the visibility state of the progress bar.
        /// </summary>
        /// <param name="show">show or hide.</param>
        public void ProgressBarShow(bool show)
        {
            // The bar starts hidden, as set in InitializeComponent.
            progressBar.Visible = show;
        }


        /// <summary>
        /// set the value of the progress bar.
        /// </summary>
        /// <param name="progressValue">the value of the bar control.</param>
        public void SetProgressBarValue(int progressValue)
        {
            // prevents cross-thread error
            labelStatus.Invoke(
                new SetFunctionInt(ProgressBarValueSet),
                new object[] { progressValue });
        }


        /// <summary>
        /// set the progress bar value
        /// </summary>
        /// <param name="progressValue">the value of the control</param>
        public void ProgressBarValueSet(int progressValue)
        {
            // A value outside Minimum to Maximum throws ArgumentOutOfRangeException. Nothing here
            // changes the default range of 0 to 100.
            progressBar.Value = progressValue;
        }


        #region toolstrip menu items event handlers implementation

        /// <summary>
        /// exit handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which notifies the presenter.
            Close();
        }


        /// <summary>
        /// exporttoolstrip menu handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuFileExport();
        }


        /// <summary>
        /// import merge handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void mergeWithExistingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuFileImportMerge();
        }


        /// <summary>
        /// import overwrite handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void replaceExistingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuFileImportReplace();
        }


        /// <summary>
        /// add new handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEditAddNew();
        }


        /// <summary>
        /// delete menu item handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEditDelete();
        }


        /// <summary>
        /// modify menu item handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEditModify();
        }


        /// <summary>
        /// copy to menu handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void copyToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionCopyTo();
        }


        /// <summary>
        /// move to menu handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionMoveTo();
        }


        /// <summary>
        /// find menu handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionFind();
        }


        /// <summary>
        /// select all menu handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionSelectAll();
        }


        /// <summary>
        /// set message menuitem handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void createMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionCreateMsg();
        }

        #endregion

        #region toolstrip event handlers implementation



        /// <summary>
        /// toolstrip add new event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripNew_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarAddNew();
        }


        /// <summary>
        /// toolstrip delete event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarDelete();
        }


        /// <summary>
        /// toolstrip modify event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripModify_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarModify();
        }


        /// <summary>
        /// toolstrip copy event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripCopy_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarCopyTo();
        }


        /// <summary>
        /// toolstrip move event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripMove_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarMoveTo();
        }


        /// <summary>
        /// toolstrip find event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripFind_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarFind();
        }


        /// <summary>
        /// toolstrip select all event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripSelectAll_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarSelectAll();
        }


        /// <summary>
        /// toolstrip message event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripMessage_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarCreateMsg();
        }


        /// <summary>
        /// text change event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void txtFindString_TextChanged(object sender, EventArgs e)
        {
            myPresenter.ChangeFindTextString();
        }


        #endregion

        /// <summary>
        /// form closing handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void PhonebookView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether from Exit or the title bar. The close is not cancelled
            // here. The grid stops reporting selections first: disposing it clears its selection,
            // which would reach the presenter after it has let go of this view.
            dataGridViewPhonebook.SelectionChanged -= dataGridViewPhonebook_SelectionChanged;
            myPresenter.ClickClose();
        }


        /// <summary>
        /// handle the main key behaviors
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // F1 opens the same help topic as Help, About This Window.
                myPresenter.ClickMenuHelp(this, "phonebook_overview.htm");
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // The handler is called directly, so the Delete key reaches the presenter even
                // while toolStripButtonDelete is disabled. It fires only while the data grid has
                // focus, since this handler is wired to that grid's KeyDown.
                this.toolStripDelete_Click(sender, e);
            }
        }


        /// <summary>
        /// about application menu handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripMenuItemAboutWirelessManager_Click(object sender, EventArgs e)
        {
            myPresenter.Core.StartAboutPresenter();
        }


        /// <summary>
        /// about this window menu item handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripMenuItemAboutPhonebook_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelp(this, "phonebook_overview.htm");
        }


        /// <summary>
        /// text change event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripFindTextBox_TextChanged(object sender, EventArgs e)
        {
            myPresenter.ChangeFindTextString();
        }


        /// <summary>
        /// toolstrip text looping event handler for the phonebook view.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void toolStripFindTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // prevent computer beeping.
                e.SuppressKeyPress = true;
                // Return acts like a click on the find button, reusing the same handler.
                this.toolStripFind_Click(sender, e);
            }
        }


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAboutWirelessManager;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAboutPhonebook;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemActions;
        private System.Windows.Forms.ToolStripButton toolStripButtonMove;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyTo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMoveTo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFind;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonFind;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewMessage;
        private System.Windows.Forms.ToolStrip toolStripPhonebooks;
        private System.Windows.Forms.ToolStripButton toolStripButtonSimBookSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonSavedBookSelect;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMergeWithExisting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReplaceExisting;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModify;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonModify;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripTextBox toolStripFindTextBox;
        private System.Windows.Forms.DataGridView dataGridViewPhonebook;
        private System.Windows.Forms.DataGridView dataGridViewPhonebookHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.StatusStrip phonebookViewStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the image list. Child controls are disposed with the form by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhonebookView));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripFindTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMergeWithExisting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReplaceExisting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAboutPhonebook = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAboutWirelessManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPhonebooks = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSimBookSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSavedBookSelect = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.labelStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.dataGridViewPhonebook = new System.Windows.Forms.DataGridView();
            this.dataGridViewPhonebookHeader = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phonebookViewStatusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PanelBody.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.toolStripPhonebooks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebookHeader)).BeginInit();
            this.phonebookViewStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelBody.Controls.Add(this.dataGridViewPhonebookHeader);
            this.PanelBody.Controls.Add(this.progressBar);
            this.PanelBody.Controls.Add(this.labelStatus);
            this.PanelBody.Controls.Add(this.toolStripPhonebooks);
            this.PanelBody.Controls.Add(this.dataGridViewPhonebook);
            this.PanelBody.Controls.Add(this.toolStripMain);
            this.PanelBody.Controls.Add(this.menuStripMain);
            this.PanelBody.Dock = System.Windows.Forms.DockStyle.None;
            this.PanelBody.Size = new System.Drawing.Size(987, 443);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonDelete,
            this.toolStripButtonModify,
            this.toolStripButtonCopy,
            this.toolStripButtonMove,
            this.toolStripButtonSelectAll,
            this.toolStripButtonNewMessage,
            this.toolStripButtonFind,
            this.toolStripFindTextBox});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(987, 25);
            this.toolStripMain.TabIndex = 1;
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonNew.Image = Properties.Resources.pb_new;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonNew.Text = "Add New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripNew_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = Properties.Resources.delete_16x;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(73, 22);
            this.toolStripButtonDelete.Text = "Delete     ";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripButtonModify
            // 
            this.toolStripButtonModify.Image = Properties.Resources.icon_modify;
            this.toolStripButtonModify.Name = "toolStripButtonModify";
            this.toolStripButtonModify.Size = new System.Drawing.Size(59, 22);
            this.toolStripButtonModify.Text = "Modify";
            this.toolStripButtonModify.Click += new System.EventHandler(this.toolStripModify_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.Image = Properties.Resources.pb_copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(52, 22);
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripCopy_Click);
            // 
            // toolStripButtonMove
            // 
            this.toolStripButtonMove.Image = Properties.Resources.pb_move;
            this.toolStripButtonMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMove.Name = "toolStripButtonMove";
            this.toolStripButtonMove.Size = new System.Drawing.Size(53, 22);
            this.toolStripButtonMove.Text = "Move";
            this.toolStripButtonMove.Click += new System.EventHandler(this.toolStripMove_Click);
            // 
            // toolStripButtonSelectAll
            // 
            this.toolStripButtonSelectAll.Image = Properties.Resources.icon_select_all;
            this.toolStripButtonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectAll.Name = "toolStripButtonSelectAll";
            this.toolStripButtonSelectAll.Size = new System.Drawing.Size(67, 22);
            this.toolStripButtonSelectAll.Text = "SelectAll";
            this.toolStripButtonSelectAll.Click += new System.EventHandler(this.toolStripSelectAll_Click);
            // 
            // toolStripButtonNewMessage
            // 
            this.toolStripButtonNewMessage.Image = Properties.Resources.sms_new;
            this.toolStripButtonNewMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewMessage.Name = "toolStripButtonNewMessage";
            this.toolStripButtonNewMessage.Size = new System.Drawing.Size(48, 22);
            this.toolStripButtonNewMessage.Text = "New";
            this.toolStripButtonNewMessage.Click += new System.EventHandler(this.toolStripMessage_Click);
            // 
            // toolStripButtonFind
            // 
            this.toolStripButtonFind.Image = Properties.Resources.icon_search;
            this.toolStripButtonFind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFind.Name = "toolStripButtonFind";
            this.toolStripButtonFind.Size = new System.Drawing.Size(80, 22);
            this.toolStripButtonFind.Text = " Find Next:";
            this.toolStripButtonFind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonFind.Click += new System.EventHandler(this.toolStripFind_Click);
            // 
            // toolStripFindTextBox
            // 
            this.toolStripFindTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripFindTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripFindTextBox.Name = "toolStripFindTextBox";
            this.toolStripFindTextBox.Size = new System.Drawing.Size(100, 25);
            this.toolStripFindTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripFindTextBox_KeyDown);
            this.toolStripFindTextBox.TextChanged += new System.EventHandler(this.toolStripFindTextBox_TextChanged);
            // 
            // menuStripMain
            // 
            this.menuStripMain.BackColor = System.Drawing.Color.Transparent;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemActions,
            this.toolStripMenuItemHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(987, 24);
            this.menuStripMain.TabIndex = 2;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemImport,
            this.toolStripMenuItemExport,
            this.toolStripSeparator1,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
            this.toolStripMenuItemFile.Text = "File";
            // 
            // toolStripMenuItemImport
            // 
            this.toolStripMenuItemImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMergeWithExisting,
            this.toolStripMenuItemReplaceExisting});
            this.toolStripMenuItemImport.Name = "toolStripMenuItemImport";
            this.toolStripMenuItemImport.Size = new System.Drawing.Size(106, 22);
            this.toolStripMenuItemImport.Text = "Import";
            // 
            // toolStripMenuItemMergeWithExisting
            // 
            this.toolStripMenuItemMergeWithExisting.Name = "toolStripMenuItemMergeWithExisting";
            this.toolStripMenuItemMergeWithExisting.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemMergeWithExisting.Text = "Merge with Existing";
            this.toolStripMenuItemMergeWithExisting.Click += new System.EventHandler(this.mergeWithExistingToolStripMenuItem_Click);
            // 
            // toolStripMenuItemReplaceExisting
            // 
            this.toolStripMenuItemReplaceExisting.Name = "toolStripMenuItemReplaceExisting";
            this.toolStripMenuItemReplaceExisting.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemReplaceExisting.Text = "Replace Existing";
            this.toolStripMenuItemReplaceExisting.Click += new System.EventHandler(this.replaceExistingToolStripMenuItem_Click);
            // 
            // toolStripMenuItemExport
            // 
            this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
            this.toolStripMenuItemExport.Size = new System.Drawing.Size(106, 22);
            this.toolStripMenuItemExport.Text = "Export";
            this.toolStripMenuItemExport.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(103, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(106, 22);
            this.toolStripMenuItemExit.Text = "Exit";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddNew,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItemModify});
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemEdit.Text = "Edit";
            // 
            // toolStripMenuItemAddNew
            // 
            this.toolStripMenuItemAddNew.Name = "toolStripMenuItemAddNew";
            this.toolStripMenuItemAddNew.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemAddNew.Text = "Add New";
            this.toolStripMenuItemAddNew.Click += new System.EventHandler(this.addNewToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemDelete.Text = "Delete";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItemModify
            // 
            this.toolStripMenuItemModify.Name = "toolStripMenuItemModify";
            this.toolStripMenuItemModify.Size = new System.Drawing.Size(117, 22);
            this.toolStripMenuItemModify.Text = "Modify";
            this.toolStripMenuItemModify.Click += new System.EventHandler(this.modifyToolStripMenuItem_Click);
            // 
            // toolStripMenuItemActions
            // 
            this.toolStripMenuItemActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyTo,
            this.toolStripMenuItemMoveTo,
            this.toolStripMenuItemFind,
            this.toolStripMenuItemSelectAll,
            this.toolStripMenuItemCreateMessage});
            this.toolStripMenuItemActions.Name = "toolStripMenuItemActions";
            this.toolStripMenuItemActions.Size = new System.Drawing.Size(49, 20);
            this.toolStripMenuItemActions.Text = "Action";
            // 
            // toolStripMenuItemCopyTo
            // 
            this.toolStripMenuItemCopyTo.Name = "toolStripMenuItemCopyTo";
            this.toolStripMenuItemCopyTo.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemCopyTo.Text = "Copy To";
            this.toolStripMenuItemCopyTo.Click += new System.EventHandler(this.copyToToolStripMenuItem_Click);
            // 
            // toolStripMenuItemMoveTo
            // 
            this.toolStripMenuItemMoveTo.Name = "toolStripMenuItemMoveTo";
            this.toolStripMenuItemMoveTo.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemMoveTo.Text = "Move To";
            this.toolStripMenuItemMoveTo.Click += new System.EventHandler(this.moveToToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFind
            // 
            this.toolStripMenuItemFind.Name = "toolStripMenuItemFind";
            this.toolStripMenuItemFind.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemFind.Text = "Find";
            this.toolStripMenuItemFind.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemSelectAll.Text = "Select All";
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCreateMessage
            // 
            this.toolStripMenuItemCreateMessage.Name = "toolStripMenuItemCreateMessage";
            this.toolStripMenuItemCreateMessage.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemCreateMessage.Text = "New SMS Message";
            this.toolStripMenuItemCreateMessage.Click += new System.EventHandler(this.createMessageToolStripMenuItem_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAboutPhonebook,
            this.toolStripMenuItemAboutWirelessManager});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(40, 20);
            this.toolStripMenuItemHelp.Text = "Help";
            // 
            // toolStripMenuItemAboutPhonebook
            // 
            this.toolStripMenuItemAboutPhonebook.Name = "toolStripMenuItemAboutPhonebook";
            this.toolStripMenuItemAboutPhonebook.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemAboutPhonebook.Text = "About This Window";
            this.toolStripMenuItemAboutPhonebook.Click += new System.EventHandler(this.toolStripMenuItemAboutPhonebook_Click);
            // 
            // toolStripMenuItemAboutWirelessManager
            // 
            this.toolStripMenuItemAboutWirelessManager.Name = "toolStripMenuItemAboutWirelessManager";
            this.toolStripMenuItemAboutWirelessManager.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemAboutWirelessManager.Text = "About Wireless Manager";
            this.toolStripMenuItemAboutWirelessManager.Click += new System.EventHandler(this.toolStripMenuItemAboutWirelessManager_Click);
            // 
            // toolStripPhonebooks
            // 
            this.toolStripPhonebooks.AutoSize = false;
            this.toolStripPhonebooks.BackColor = System.Drawing.Color.White;
            this.toolStripPhonebooks.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripPhonebooks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSimBookSelect,
            this.toolStripButtonSavedBookSelect});
            this.toolStripPhonebooks.Location = new System.Drawing.Point(0, 49);
            this.toolStripPhonebooks.Name = "toolStripPhonebooks";
            this.toolStripPhonebooks.Size = new System.Drawing.Size(240, 394);
            this.toolStripPhonebooks.TabIndex = 2;
            this.toolStripPhonebooks.Text = "toolStrip1";
            // 
            // toolStripButtonSimBookSelect
            // 
            this.toolStripButtonSimBookSelect.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSimBookSelect.Image = Properties.Resources.phonebooks;
            this.toolStripButtonSimBookSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSimBookSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSimBookSelect.Name = "toolStripButtonSimBookSelect";
            this.toolStripButtonSimBookSelect.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripButtonSimBookSelect.Size = new System.Drawing.Size(238, 20);
            this.toolStripButtonSimBookSelect.Text = "SIM Phonebook (0,0)";
            this.toolStripButtonSimBookSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSimBookSelect.Click += new System.EventHandler(this.toolStripSIMBookSel_Click);
            // 
            // toolStripButtonSavedBookSelect
            // 
            this.toolStripButtonSavedBookSelect.Image = Properties.Resources.phonebooks;
            this.toolStripButtonSavedBookSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSavedBookSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSavedBookSelect.Name = "toolStripButtonSavedBookSelect";
            this.toolStripButtonSavedBookSelect.Size = new System.Drawing.Size(238, 20);
            this.toolStripButtonSavedBookSelect.Text = "Saved Phonebook     ";
            this.toolStripButtonSavedBookSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSavedBookSelect.Click += new System.EventHandler(this.toolStripSavedBookSel_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Location = new System.Drawing.Point(243, 49);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(577, 30);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar.Location = new System.Drawing.Point(826, 49);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(158, 29);
            this.progressBar.TabIndex = 0;
            this.progressBar.Visible = false;
            // 
            // dataGridViewPhonebook
            // 
            this.dataGridViewPhonebook.AllowDrop = true;
            this.dataGridViewPhonebook.AllowUserToAddRows = false;
            this.dataGridViewPhonebook.AllowUserToDeleteRows = false;
            this.dataGridViewPhonebook.AllowUserToResizeColumns = false;
            this.dataGridViewPhonebook.AllowUserToResizeRows = false;
            this.dataGridViewPhonebook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPhonebook.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewPhonebook.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridViewPhonebook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPhonebook.ColumnHeadersVisible = false;
            this.dataGridViewPhonebook.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewPhonebook.Location = new System.Drawing.Point(243, 97);
            this.dataGridViewPhonebook.Name = "dataGridViewPhonebook";
            this.dataGridViewPhonebook.RowHeadersVisible = false;
            this.dataGridViewPhonebook.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPhonebook.Size = new System.Drawing.Size(741, 346);
            this.dataGridViewPhonebook.StandardTab = true;
            this.dataGridViewPhonebook.TabIndex = 5;
            this.dataGridViewPhonebook.TabStop = false;
            this.dataGridViewPhonebook.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPhonebook_CellDoubleClick);
            this.dataGridViewPhonebook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.dataGridViewPhonebook.SelectionChanged += new System.EventHandler(this.dataGridViewPhonebook_SelectionChanged);
            // 
            // dataGridViewPhonebookHeader
            // 
            this.dataGridViewPhonebookHeader.AllowUserToResizeColumns = false;
            this.dataGridViewPhonebookHeader.AllowUserToResizeRows = false;
            this.dataGridViewPhonebookHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPhonebookHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPhonebookHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridViewPhonebookHeader.Location = new System.Drawing.Point(243, 76);
            this.dataGridViewPhonebookHeader.Name = "dataGridViewPhonebookHeader";
            this.dataGridViewPhonebookHeader.RowHeadersVisible = false;
            this.dataGridViewPhonebookHeader.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPhonebookHeader.Size = new System.Drawing.Size(741, 24);
            this.dataGridViewPhonebookHeader.TabIndex = 6;
            this.dataGridViewPhonebookHeader.Visible = false;
            this.dataGridViewPhonebookHeader.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPhonebookHeader_ColumnHeaderMouseClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Type";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Number";
            this.Column3.Name = "Column3";
            // 
            // phonebookViewStatusStrip
            // 
            this.phonebookViewStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.phonebookViewStatusStrip.Location = new System.Drawing.Point(0, 471);
            this.phonebookViewStatusStrip.Name = "phonebookViewStatusStrip";
            this.phonebookViewStatusStrip.Size = new System.Drawing.Size(987, 22);
            this.phonebookViewStatusStrip.TabIndex = 15;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(972, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PhonebookView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(987, 493);
            this.Controls.Add(this.phonebookViewStatusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.MaximizeBox = false;
            this.Name = "PhonebookView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Phonebook";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhonebookView_FormClosing);
            this.Controls.SetChildIndex(this.PanelBody, 0);
            this.Controls.SetChildIndex(this.phonebookViewStatusStrip, 0);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripPhonebooks.ResumeLayout(false);
            this.toolStripPhonebooks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebookHeader)).EndInit();
            this.phonebookViewStatusStrip.ResumeLayout(false);
            this.phonebookViewStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
