namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// State of the SIM phonebook mirror in DataPhonebook.
    /// </summary>
    public enum PhonebookDataState
    {
        /// <summary>No card, or nothing read yet.</summary>
        NotAvailable = 0,
        /// <summary>A card arrived and the SIM phonebook is being read.</summary>
        PbInitializing,
        /// <summary>Changes are being written to the SIM.</summary>
        Changing,
        /// <summary>Read or written; the SIM phonebook has no entries.</summary>
        Empty,
        /// <summary>Read or written; the mirror holds the SIM entries.</summary>
        Ready,
        /// <summary>The Presenter's saved phonebook holds entries.</summary>
        Normal,
        /// <summary>The SIM is locked.</summary>
        Locked,
        /// <summary>Reading or writing the SIM phonebook failed.</summary>
        ErrorOccured,
        /// <summary>SIM entries are being read in.</summary>
        EntriesAvailable
    }

    /// <summary>
    /// The change that DataPhonebook.ProcessSimCardPhonebookChange applies to the SIM and the
    /// mirror.
    /// </summary>
    public enum PhonebookMirrorChangeType
    {
        NoChange = 0,
        AddEntries,
        DeleteEntries,
        ModifyEntry,
        ReplaceAllEntries
    }
}
