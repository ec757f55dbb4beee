namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Media;
    using System.Text;
    using Card;
    using Card.Resources;

    /// <summary>
    /// This class is for adding new entries to the PC phonebook or the SIM phonebook.
    /// </summary>
    public class PhonebookAddNewPresenter : IPhonebookAddNewPresenter
    {
        private PresenterCore myCore;

        private int maxNameFieldLength;

        private bool suppressReentry;

        private PhonebookPresenter myParentPresenter;

        private IPhonebookAddNewView myView;

        private string langNoType = MiscStrings.PhonebookEntryType_None;

        /// <summary>
        /// Returns the maximum length of the name field for the active phonebook.
        /// </summary>
        /// <value>The maximum name length.</value>
        public int MaxNameFieldLength
        {
            get { return this.maxNameFieldLength; }
        }

        /// <summary>
        /// Returns the reference to the View this presenter uses.
        /// </summary>
        /// <value>An <b>IPhonebookAddNewView</b> object.</value>
        internal IPhonebookAddNewView View
        {
            get { return this.myView; }
        }

        /// <summary>
        /// Returns a reference to teh presenter core.
        /// </summary>
        /// <value>A <b>PresenterCore</b> object.</value>
        public PresenterCore PresenterCore
        {
            get { return this.myCore; }
        }

        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="theCore">Reference to the core this will use.</param>
        public PhonebookAddNewPresenter(PresenterCore theCore)
        {
            if (theCore != null)
            {
                this.myCore = theCore;
            }

            // Subscribes for the life of this presenter; Stop does not unsubscribe.
            this.myCore.PhonebookCenter.CardChangedPropagate.SubscribeInternal(this.OnCardChange);
        }

        /// <summary>
        /// Start an Add a New Entry session.
        /// </summary>
        /// <param name="initialNumber">Initial number to use.</param>
        /// <param name="initialName">Initial name to use.</param>
        /// <param name="initialType">Initial type to use.</param>
        /// <param name="pbPresenter">Parent, owner presenter.</param>
        /// <param name="caller">origin of call</param>
        public void Start(string initialNumber, string initialName, string initialType, PhonebookPresenter pbPresenter, string caller)
        {
            this.myParentPresenter = pbPresenter;

            // SIM names are limited to the card's name field length; PC entries allow 64
            // characters.
            if (this.myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                this.maxNameFieldLength = this.myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;
            }
            else
            {
                this.maxNameFieldLength = 64;
            }

            if (this.myView == null)
            {
                // The view is created once and reused across Start calls until Stop clears it.
                this.myView = this.myCore.ViewCore.NewPhonebookAddNewView(this);
            }

            // Only an exactly empty name selects the Add title; any other name, including
            // whitespace, selects Modify.
            if (initialName == string.Empty)
            {
                // Can't modify nothing, so we want Add View.
                this.myView.Start(initialNumber, initialName, initialType, PhonebookViewControlText.AddNewTitle, caller);
            }
            else
            {
                // There is stuff to modify, so we want Modify View.
                this.myView.Start(initialNumber, initialName, initialType, PhonebookViewControlText.ModifyEntry, caller);
            }
        }

        /// <summary>
        /// Stop the Phonebook Add New Entry View.
        /// </summary>
        public void Stop()
        {
            this.myView = null;
        }

        /// <summary>
        /// Take necessary steps when the user changes the text in teh new number text box.
        /// </summary>
        public void NewNumberChanged()
        {
            // SetNewNumber below raises the change event again; the flag makes that nested call
            // return at once.
            if (!this.suppressReentry)
            {
                this.suppressReentry = true;

                string newValue = this.myView.GetNewNumber();
                int start = this.myView.TxtNewNumberCursor;
                StringBuilder goodNumber = new StringBuilder();

                for (int i = 0; i < newValue.Length; i++)
                {
                    // Keeps digits plus a '+' only as the very first character; every other
                    // character is dropped without a beep.
                    if (((i == 0) && (newValue[i] == '+')) || char.IsDigit(newValue[i]))
                    {
                        // The filtered number is capped at 20 characters; the first valid
                        // character past that beeps and ends the scan, so the rest of the text is
                        // lost.
                        if (goodNumber.Length < 20)
                        {
                            goodNumber.Append(newValue[i]);
                        }
                        else
                        {
                            SystemSounds.Beep.Play();
                            break;
                        }
                    }
                }

                this.myView.SetNewNumber(goodNumber.ToString());
                // Restores the caret to its old index; after characters are removed it may sit
                // further right than the user's edit point.
                this.myView.TxtNewNumberCursor = start;

                this.suppressReentry = false;
            }
        }

        /// <summary>
        /// Validate the phonebook entry type. If the string sent is invalid, then the last available one is used
        /// and returned. 
        /// </summary>
        /// <param name="theType">The type string to validate.</param>
        /// <returns>An original or fixed-up type string.</returns>
        public string CheckAndConvertType(string theType)
        {
            // A type not in the view's list becomes the last listed type; with an empty list this
            // calls GetAvailableType(-1).
            int last = this.myView.GetAvailableTypeCount();

            for (int i = 0; i < last; i++)
            {
                if (theType == this.myView.GetAvailableType(i))
                {
                    return theType;
                }
            }
            
            return this.myView.GetAvailableType(last - 1);
        }

        /// <summary>
        /// Handle the Add button.
        /// </summary>
        public void ClickNewEntryAddButton()
        {
            List<PhonebookEntry> currentBook;
            bool alreadyExists = false;
            // Unused here; the SIM name limit is checked through NameLengthOkForType instead.
            int maxNameLength = this.myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;
            bool activeIsSim;

            PhonebookEntry newPhoneEntry = this.myView.RetrieveAddNewData();

            currentBook = this.myCore.PhonebookCenter.TheActiveBook;

            // Compares by reference, so it is true only when the active book is the same list
            // object as the SIM book.
            activeIsSim = currentBook == this.myCore.PhonebookCenter.SimPhonebook;

            // Make sure that the new entry will not create an exact duplicate of an existing entry.

            if (currentBook.Count > 0 && newPhoneEntry.Name.Length > 0 && newPhoneEntry.Number.Length > 0)
            {
                // An entry is a duplicate only if both name and number match exactly
                // (case-sensitive); the loop stops at the first match.
                for (int index = 0; index < currentBook.Count && !alreadyExists; index++)
                {
                    if (currentBook[index].Name == newPhoneEntry.Name &&
                            currentBook[index].Number == newPhoneEntry.Number)
                    {
                        alreadyExists = true;
                    }
                }

                if (alreadyExists)
                {
                    this.myView.PopupErrorInfoMessage(PhonebookViewControlText.AddNewDuplicateEntryError);
                    return;
                }
            }

            if (activeIsSim)
            {
                // For SIM, access must be possible before the length check; a failed check returns
                // with no message here.
                if (!this.myCore.PhonebookCenter.CheckSimAccessPossible())
                {
                    return;
                }

                if (!this.myCore.PhonebookCenter.NameLengthOkForType(newPhoneEntry))
                {
                    this.myView.PopupErrorInfoMessage(PhonebookViewControlText.AddNewEntryCodeNameFieldTooLongError);
                    return;
                }
            }

            // Both name and number must be non-empty; otherwise the empty-boxes error is shown and
            // the dialog stays open.
            if (newPhoneEntry.Name.Length > 0 && newPhoneEntry.Number.Length > 0)
            {
                newPhoneEntry.Type = this.CheckAndConvertType(newPhoneEntry.Type);

                if (!this.myCore.PhonebookCenter.ProcessNewEntryAdd(newPhoneEntry, activeIsSim))
                {
                    this.myView.PopupErrorInfoMessage(PhonebookViewControlText.AddNewEntryCodeGeneralError);
                    return;
                }
            }
            else
            {
                this.myView.PopupErrorInfoMessage(PhonebookViewControlText.AddEntryNameAndNumberBlank);
                return;
            }

            // Counts refresh only while the parent phonebook view is open; the dialog closes
            // either way.
            if (this.myParentPresenter.View != null)
            {
                this.myParentPresenter.View.UpdatePhonebookCountDisplays(
                                                    this.myCore.PhonebookCenter.SimBookSize,
                                                    this.myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount,
                                                    this.myCore.PhonebookCenter.SavedPhonebook.Count);

                this.myParentPresenter.View.CancelRowSelections();
            }

            this.myView.Stop();
        }

        /// <summary>
        /// Handle the Modify button.
        /// </summary>
        public void ClickModifyEntryButton()
        {
            int maxNameLength = this.myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;

            PhonebookEntry newPhoneNumber = this.myView.RetrieveAddNewData();

            List<PhonebookEntry> activePhonebook = this.myCore.PhonebookCenter.TheActiveBook;

            // The index comes from the parent presenter and is used without a bounds check on the
            // active book.
            int index = this.myParentPresenter.PbEditingIndex;

            newPhoneNumber.Type = this.CheckAndConvertType(newPhoneNumber.Type);

            // Unlike Add, Modify checks no duplicates or SIM access, and runs no empty-field
            // check.
            if (this.myCore.PhonebookCenter.IsSimPhonebookActive &&
                    !this.myCore.PhonebookCenter.NameLengthOkForType(newPhoneNumber))
            {
                this.myView.PopupErrorInfoMessage(PhonebookViewControlText.AddNewEntryCodeNameFieldTooLongError);
                return;
            }

            // The change list is cleared and marked Modified before the single changed entry is
            // added, so UpdateActiveStorage sees only this edit.
            this.myCore.PhonebookCenter.ClearPhonebookChangeData();

            this.myCore.PhonebookCenter.SetMirrorChangeType(PhonebookMirrorChangeType.ModifyEntry);

            this.myCore.PhonebookCenter.TheActiveBook[index].Type = newPhoneNumber.Type;
            this.myCore.PhonebookCenter.TheActiveBook[index].Name = newPhoneNumber.Name;
            this.myCore.PhonebookCenter.TheActiveBook[index].Number = newPhoneNumber.Number;

            // Copy the actual storage location (SimIndex) back to the fixed-up entry to be modified.
            newPhoneNumber.SimIndex = this.myCore.PhonebookCenter.TheActiveBook[index].SimIndex;

            this.myCore.PhonebookCenter.AddPhonebookChangeEntry(newPhoneNumber);

            this.myCore.PhonebookCenter.UpdateActiveStorage();

            this.myParentPresenter.ReplicateActiveBook();

            this.myParentPresenter.View.Synchronize();

            this.myView.Stop();

            this.myParentPresenter.View.CancelRowSelections();
        }

        /// <summary>
        /// Respond to a card change by doing what is necessary.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnCardChange(object sender, EventArgs e)
        {
        }

        #region HELP

        /// <summary>
        /// User has clicked on menu Help - Page-specific. Invoke the
        /// desired help mechanism.
        /// </summary>
        /// <param name="sender">The object that caused the request.</param>
        /// <param name="HelpPage">The name of the page for which help is requested.</param>
        /// <returns>Always null.</returns>
        public object ClickMenuHelp(object sender, string HelpPage)
        {
            this.myCore.DisplyHelp(sender, HelpPage);
            return null;
        }

        /// <summary>
        /// Center this Add New Entry View dialog on the Phonebook view that must be visible at present.
        /// </summary>
        public void CenterOnPhonebookView()
        {
            this.myCore.ViewCore.CenterOnPhonebookView(this.myView as System.Windows.Forms.Form);
        }

        /// <summary>
        /// Center this Add New Entry View dialog on the Read Message view that must be visible at present.
        /// </summary>
        public void CenterOnReadMessageView()
        {
            this.myCore.ViewCore.CenterOnReadMessageView(this.myView as System.Windows.Forms.Form);
        }

        #endregion
    }
}
