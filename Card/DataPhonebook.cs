using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>Contains data from the phonebook</summary>
    public sealed class DataPhonebook : DataAbstractBase
    {
        /// <summary>The calling object</summary>
        private CardCore myCard;

        /// <summary>Used state of the phonebook parsing</summary>
        private PhonebookDataState myMirrorState;

        /// <summary>Recorded phonebook mirror data</summary>
        private PhonebookCacheCollection mySimPhonebookMirrorData;

        /// <summary>What change should the phone do to its SIM card to get the copies in
        /// clone and original synchronized.</summary>
        private PhonebookCacheCollection mySimPhonebookChangeData; // the SIM change data

        /// <summary>Used state of the phonebook parsing</summary>
        public PhonebookDataState MirrorState
        {
            // The mirror state is also set from outside, after a SIM write ends: Empty when no
            // entries are used, otherwise Ready.
            get { return myMirrorState; }
            set { myMirrorState = value; }
        }

        /// <summary>Phonebook mirror data</summary>
        public PhonebookCacheCollection SimPhonebookMirrorData
        {
            get { return mySimPhonebookMirrorData; }
        }

        /// <summary>Phonebook change data</summary>
        public PhonebookCacheCollection SimPhonebookChangeData
        {
            get { return mySimPhonebookChangeData; }
        }

        /// <summary>How the phone should change its SIM card to get the copies in
        /// clone and original equal.</summary>
        public PhonebookMirrorChangeType MirrorChangeType
        {
            get { return mirrorChangeType; }
            set { mirrorChangeType = value; }
        }

        /// <summary>How the phone should change its SIM card to get the copies in
        /// clone and original equal.</summary>
        private PhonebookMirrorChangeType mirrorChangeType;

        /// <summary>Used Phonebook Entries</summary>
        private int usedEntryCount;

        /// <summary>Used Phonebook Entries</summary>
        public int UsedEntryCount
        {
            get { return usedEntryCount; }
            set { usedEntryCount = value; }
        }

        /// <summary>Length of the number field</summary>
        private int numberFieldLength;

        /// <summary>Length of the number field</summary>
        public int NumberFieldLength
        {
            get { return numberFieldLength; }
            set { numberFieldLength = value; }
        }

        /// <summary>Length of the name field</summary>
        private int nameFieldLength;

        /// <summary>Length of the name field</summary>
        public int NameFieldLength
        {
            get { return nameFieldLength; }
            set { nameFieldLength = value; }
        }

        /// <summary>Total Phonebook Entries</summary>
        private int totalEntryCount;

        /// <summary>Total Phonebook Entries</summary>
        public int TotalEntryCount
        {
            get { return totalEntryCount; }
            set { totalEntryCount = value; }
        }

        /// <summary>Clean up the parsed data list</summary>
        internal void EraseParsedData()
        {
            // The state goes back to NotAvailable together with the new empty mirror, so readers
            // never see an old state over a list that was just cleared.
            myMirrorState = PhonebookDataState.NotAvailable;
            mySimPhonebookMirrorData = new PhonebookCacheCollection();
        }

        /// <summary>Add entry to change data</summary>
        public void AddChangeEntry(PhonebookEntry pbEntry)
        {
            // The change list is always non-null here because the constructor calls
            // EraseChangeData.
            mySimPhonebookChangeData.Add(pbEntry);
        }

        /// <summary>Clean up the change data list</summary>
        public void EraseChangeData()
        {
            // A new collection replaces the old one rather than clearing it, so any reference
            // taken to the earlier list keeps its contents.
            mySimPhonebookChangeData = new PhonebookCacheCollection();
            mySimPhonebookChangeData.Clear();
            // Resetting the change type to NoChange makes a later ProcessSimCardPhonebookChange
            // leave the mirror alone until a new type is set.
            MirrorChangeType = PhonebookMirrorChangeType.NoChange;
        }

        /// <summary>
        /// Add SIM changed entries to the mirror data.
        /// </summary>
        private void AddToMirror()
        {
            // Each change entry is copied into a new PhonebookEntry, so later edits to the change
            // list do not alter the mirror.
            PhonebookEntry tmpEntry;
            for (int i = 0; i < mySimPhonebookChangeData.Count; i++)
            {
                // Sim index is copied to the mirror data.
                tmpEntry = new PhonebookEntry(mySimPhonebookChangeData[i].Name, mySimPhonebookChangeData[i].Type,
                                     mySimPhonebookChangeData[i].Number,
                                     mySimPhonebookChangeData[i].SimIndex);
                // This must run after the SIM write request, because that step sets the SIM
                // indexes that are copied here.
                mySimPhonebookMirrorData.Add(tmpEntry);
            }
        }

        /// <summary>
        /// Delete SIM changed entries to the mirror data.
        /// </summary>
        private void DeleteFromMirror()
        {
            // Entries are matched on SimIndex only. Each change entry removes at most one mirror
            // entry: the first one with the same index.
            for (int j1 = 0; j1 < mySimPhonebookChangeData.Count; j1++)
            {
                bool fouund = false;
                // The flag stops the scan right after RemoveAt, because the entries after the
                // removed one have shifted down one position.
                for (int k1 = 0; k1 < mySimPhonebookMirrorData.Count && !fouund; k1++)
                {
                    if (mySimPhonebookMirrorData[k1].SimIndex ==
                        mySimPhonebookChangeData[j1].SimIndex)
                    {
                        mySimPhonebookMirrorData.RemoveAt(k1);
                        fouund = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sends SIM changes to the PC Suite SIM mirror list. Supports
        /// delete idividual enties, add individual entries and replace
        /// all the entries in the SIM mirror.
        /// </summary>
        public void ProcessSimCardPhonebookChange()
        {
            // With an empty change list nothing is sent to the SIM and the mirror stays as it is,
            // whatever MirrorChangeType holds.
            if (mySimPhonebookChangeData.Count == 0)
            {
                return;
            }
            switch (MirrorChangeType)
            {
                case PhonebookMirrorChangeType.AddEntries:
                    // SimWrite sets up the correct SIM indexes
                    myCard.Phonebook.PhonebookSimWriteRequest();
                    // adds the changed entry to the mirror
                    AddToMirror();
                    break;
                case PhonebookMirrorChangeType.DeleteEntries:
                    // SimWrite sets up the correct SIM indexes
                    myCard.Phonebook.PhonebookSimWriteRequest();
                    // Then deleted entry is deleted from the mirror
                    DeleteFromMirror();
                    break;
                // The delete runs before the add so that the old entry at this SIM index is gone
                // before its new values are put in. In the other order, the delete would remove
                // the entry that was just added.
                case PhonebookMirrorChangeType.ModifyEntry:
                    // SimWrite sets up the correct SIM indexes
                    myCard.Phonebook.PhonebookSimWriteRequest();
                    // delete the original entry from the mirror, so we do not
                    // end up with a duplicate entry.
                    DeleteFromMirror();
                    // and then add the changed entry values to the mirror
                    AddToMirror();
                    break;
                // The whole mirror is cleared, so afterwards it holds only the change entries,
                // with their assigned SIM indexes.
                case PhonebookMirrorChangeType.ReplaceAllEntries:
                    // SimWrite sets up the correct SIM indexes
                    myCard.Phonebook.PhonebookSimWriteRequest();
                    // deletes the old mirror
                    mySimPhonebookMirrorData.Clear();
                    // then adds the new entries to the mirror
                    AddToMirror();
                    break;
                // NoChange and any unknown value return without a SIM write request.
                case PhonebookMirrorChangeType.NoChange:
                default:
                    return;
            }
        }

        internal override string InfoString()
        {
            return "PhoneBookData";
        }

        internal override void Erase()
        {
            ; // nothing to do
        }

        /// <summary>
        /// The field lengths and counts start at zero and the data starts invalid. They stay that
        /// way until a memory query fills them in.
        /// </summary>
        public DataPhonebook(CardCore card)
        {
            // card is the CardCore calling object
            myCard = card;
            // perform member variable initialization
            myMirrorState = PhonebookDataState.NotAvailable;
            totalEntryCount = 0;
            usedEntryCount = 0;
            nameFieldLength = 0;
            numberFieldLength = 0;
            IsValid = false;
            // Both lists are created here. Later code indexes them without null checks.
            EraseParsedData();
            EraseChangeData();
        }

    }
}
