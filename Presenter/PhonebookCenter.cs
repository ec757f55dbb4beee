using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Resources;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
  public class PhonebookCenter
  {
    private StringBuilder outputLine;
    private string langName;
    private string langType;
    private string langNumber;
    private string langHome;
    private string langMobile;
    private string langWork;
    private string langOther;
    private string langNoType;

    PhonebookCardChangePropagate myCardChanged;
    PhonebookSimDataChangePropagate mySimDataChanged;
    PhonebookSimProgressPropagate mySimProgressChanged;
    PhonebookSavedDataChange mySavedDataChanged;
    public PhonebookCardChangePropagate CardChangedPropagate
    {
      set { myCardChanged = value; }
      get { return myCardChanged; }
    }
    public PhonebookSimDataChangePropagate SimDataChangedPropagate
    {
      set { mySimDataChanged = value; }
      get { return mySimDataChanged; }
    }
    public PhonebookSimProgressPropagate SimProgressChangedPropagate
    {
      set { mySimProgressChanged = value; }
      get { return mySimProgressChanged; }
    }
    public PhonebookSavedDataChange SavedDataChanged
    {
      set { mySavedDataChanged = value; }
      get { return mySavedDataChanged; }
    }

    PresenterCore myCore;

    // Public reference to the core object.
    public PresenterCore Core
    {
      get
      {
        return myCore;
      }
    }

    /* The Phonebook Center object must Subscribe to events before 
     * the Terminal Center tries to use any of its properties, so 
     * the following event subscriptions are done in this method 
     */
    public void Start()
    {
      // Subscriptions are made before the saved file is loaded, so sim events are not missed while
      // the file is read.
      myCore.CardCore.Phonebook.PhonebookData.Subscribe(
         new EventHandler(OnPhonebookSimDataChange));
      myCore.CardCore.Phonebook.SimUpdateProgress.Subscribe(
         new EventHandler(OnSimUpdateProgress));
      myCore.CardCore.Startup.Identity.Subscribe(
         new EventHandler(OnCardChange));
      // Imported Phonebook 
      GetSavedPhonebookFromFile();
    }

    // Constructor.  The presenter is the only class that is allowed to make one of these.
    internal PhonebookCenter(PresenterCore core)
    {
      // Make sure the library will use the culture we specify on the desktop
      Utilities.CultureOverride();
      myCore = core;
      simPhonebook = new PhonebookCacheCollection();
      savedPhonebook = new PhonebookCacheCollection();
      selectedList = new PhonebookCacheCollection();
      CardChangedPropagate = new PhonebookCardChangePropagate();
      SimDataChangedPropagate = new PhonebookSimDataChangePropagate();
      SimProgressChangedPropagate = new PhonebookSimProgressPropagate();
      SavedDataChanged = new PhonebookSavedDataChange();

      IsSimPhonebookActive = true;
      // The sim book starts active, so the active and inactive references must be set to match
      // IsSimPhonebookActive.
      theActiveBook = SimPhonebook;
      theInactiveBook = SavedPhonebook;
      LastSavedSort = PhonebookSortType.NameAscending;
      LastSimSort = PhonebookSortType.NameAscending;
      SelectedAll = false;
      SimCheckBypass = false;

      // The following text field identifiers are used to modify commands that are substituted in the 
      // text fields before display in select list boxes. They have to match the modified text that 
      // the Sim Card uses in :PHONEBOOK:MIRROR:SIMFIELDHEADERLIST. But have to use the Model Culture method to
      // retrieve the Resource strings that match that order.
      langName = MiscStrings.PhonebookColHeader_Name;
      langType = MiscStrings.PhonebookColHeader_Type;
      langNumber = MiscStrings.PhonebookColHeader_Number;

      langHome    = MiscStrings.PhonebookEntryType_Home;
      langMobile  = MiscStrings.PhonebookEntryType_Mobile;
      langWork    = MiscStrings.PhonebookEntryType_Work;
      langOther   = MiscStrings.PhonebookEntryType_Other;
      langNoType  = MiscStrings.PhonebookEntryType_None;
    }

    // Type of error to report after exporting the .csv data
    CsvFileErrorType myFileErrorType;
    public CsvFileErrorType FileErrorType
    {
      get { return myFileErrorType; }
    }

    // Tell if we tried to add to SIM with no room
    bool mySimOverFillAttempt;
    public bool SimOverFillAttempt
    {
      get { return mySimOverFillAttempt; }
    }

    // Track number of bad format entries we tried to add
    int myBadFormatCount;
    public int BadFormatCount
    {
      get { return myBadFormatCount; }
    }

    // Track number of phonebook entries we skipped because no room
    int mySkippedEntryCount;
    public int SkippedEntryCount
    {
      get { return mySkippedEntryCount; }
    }

    // Track number of phonebook entries we skipped because name was too 
    // long for that entry type.
    int myExcessNameLengthCount;
    public int ExcessNameLengthCount
    {
      get { return myExcessNameLengthCount; }
    }

    //Track the most recent file that we have read from
    string myRecentInputFileName;
    public string RecentInputFileName
    {
      get { return myRecentInputFileName; }
    }

    // Track the state of the saved phonebook.
    PhonebookDataState mySavedDataState;
    public PhonebookDataState SavedDataState
    {
      get { return mySavedDataState; }
      set { mySavedDataState = value; }
    }

    // Allow Simulate sim side UI to tell if the phonebook data is being updated
    public PhonebookDataState GetMirrorState()
    {
      return myCore.CardCore.Phonebook.PhonebookData.MirrorState;
    }

    // Track the progress of any sim updates.
    public int GetSimUpdateProgressValue()
    {
      return myCore.CardCore.Phonebook.SimUpdateProgress.ProgressValue;
    }

    public bool GetSimUpdateFailure()
    {
      return myCore.CardCore.Phonebook.SimUpdateProgress.LastOperationFailed;
    }

    PhonebookCacheCollection simPhonebook;
    PhonebookCacheCollection savedPhonebook;
    PhonebookCacheCollection theActiveBook;
    PhonebookCacheCollection theInactiveBook;
    PhonebookCacheCollection selectedList;

    // make available the raw data for things like the IR transfer of the card phonebook
    public PhonebookCacheCollection SimPhonebook
    {
      get { return simPhonebook; }
    }
    public PhonebookCacheCollection SavedPhonebook
    {
      get { return savedPhonebook; }
    }

    // Establish two books, active and inactive.
    public PhonebookCacheCollection TheActiveBook
    {
      get { return theActiveBook; }
    }
    public PhonebookCacheCollection TheInactiveBook
    {
      get { return theInactiveBook; }
    }
    // Provide a fixed area for copying or moving selections
    // between phonebooks
    public PhonebookCacheCollection SelectedList
    {
      get { return selectedList; }
    }

    PhonebookCacheCollection mySmsMessageTargetList;
    public PhonebookCacheCollection SmsMessageTargetList
    {
      get { return mySmsMessageTargetList; }
    }
    public void EraseSmsMessageTargetList()
    {
      mySmsMessageTargetList = new PhonebookCacheCollection();
    }


    PhonebookSortType lastSimSort;
    public PhonebookSortType LastSimSort
    {
      get { return lastSimSort; }
      set { lastSimSort = value; }
    }
    PhonebookSortType lastSavedSort;
    public PhonebookSortType LastSavedSort
    {
      get { return lastSavedSort; }
      set { lastSavedSort = value; }
    }

    // Establish active phonebook mode
    bool isSimPhonebookActive;
    public bool IsSimPhonebookActive
    {
      set { isSimPhonebookActive = value; }
      get { return isSimPhonebookActive; }
    }

    // Return number of entries in sim phonebook
    public int SimBookSize
    {
      get { return SimPhonebook.Count; }
    }

    // Return selected phonebook
    public PhonebookCacheCollection SelectedPhonebook
    {
      get
      {
        if (IsSimPhonebookActive)
          return SimPhonebook;
        else
          return SavedPhonebook;
      }
    }

    // Return last sort type of inactive phonebook
    public PhonebookSortType LastInactiveSort
    {
      get
      {
        if (IsSimPhonebookActive)
          return LastSavedSort;
        else
          return LastSimSort;
      }
    }
    // Return/Change sort type of active phonebook
    public PhonebookSortType LastActiveSort
    {
      get
      {
        if (IsSimPhonebookActive)
          return LastSimSort;
        else
          return LastSavedSort;
      }
      set
      {
        if (IsSimPhonebookActive)
          LastSimSort = value;
        else
          LastSavedSort = value;
      }
    }

    // Track whether user has selected all entries
    bool selectedAll;
    public bool SelectedAll
    {
      set { selectedAll = value; }
      get { return selectedAll; }
    }

    // Clear the PhonebookChangeData collection. Called when we successfully
    // send a change command to the SIM, and it has acknowledged it.
    public void ClearPhonebookChangeData()
    {
      myCore.CardCore.Phonebook.PhonebookData.EraseChangeData();
    }

    // Tell sim card what kind of thing we are changing
    public void SetMirrorChangeType(PhonebookMirrorChangeType change)
    {
      myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = change;
    }

    // Add a change entry for sim card use. This is used both for updating while Sim
    // is up, or for reporting .csv data for possible use while sim side is down
    public void AddPhonebookChangeEntry(PhonebookEntry pbEntry)
    {
      myCore.CardCore.Phonebook.PhonebookData.AddChangeEntry(pbEntry);
    }

    // When a user presses Done or Close, we need to know whether 
    // to tell the card we are setting up the sim phonebook, which
    // could be lengthy, or whether we are simply reading ["Initial Load"]
    // Or the Saved phonebook...in which case set the 'SavedDataState'
    bool simCheckBypass;
    public bool SimCheckBypass
    {
      set { simCheckBypass = value; }
      get { return simCheckBypass; }
    }

    // Provide a way to delete all SelectedItems from ActiveBook
    public void DeleteSelectedEntries()
    {
      if (IsSimPhonebookActive)
      {
        myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.DeleteEntries;
      }
      else
      {
        // Flag the saved book as changing while we delete
        SavedDataState = PhonebookDataState.Changing;
        SavedDataChanged.Notify(false);
      }

      // Loop thru Selected entries
      for (int index = 0; index < SelectedList.Count; index++)
      {
        // Get index from which to remove(save it so we only do it once)
        // for Speed!
        int removeIndex = ReturnSelectedItemIndex(
                               SelectedList[index],TheActiveBook);
        if (removeIndex != -1)
        {
          // Delete from active list
          TheActiveBook.RemoveAt(removeIndex);
          myCore.CardCore.Phonebook.PhonebookData.AddChangeEntry(SelectedList[index]);
        }
      }
      if ( IsSimPhonebookActive == false )
      {
        // The saved book is marked Empty or Normal here but is not written to disk.
        // UpdateActiveStorage or UpdateCsvFile does that.
        if (TheActiveBook.Count == 0)
        {
          mySavedDataState = PhonebookDataState.Empty;
          SavedDataChanged.Notify(false);
        }
        else
        {
          mySavedDataState = PhonebookDataState.Normal;
          SavedDataChanged.Notify(true);
        }
      }
    }

    // property used to determine whether it is worth granting sim 
    // update, since if mirror state is Locked/NotAvailable, the SIM is down. 
    // In this case we should just update the desktop phonebook instead.
    // Use this in all cases where we allow a phonebook database update.
    public Boolean CheckSimAccessPossible()
    {
      Boolean returnValue = true;
      // SimCheckBypass lets a caller push changes even while the mirror reports NotAvailable or
      // Locked.
      if (GetMirrorState() == PhonebookDataState.NotAvailable
        || GetMirrorState() == PhonebookDataState.Locked)
      {
        if (SimCheckBypass == true)
          return true;
        else
          return false;
      }
      return returnValue;
    }

    // Check entry passed in. If type is "none", allow full number of characters,
    // because there is no need to make space for a type suffix.
    // Otherwise limit to two less, since we must append a "/" and the type letter.
    public bool NameLengthOkForType(PhonebookEntry pbEntry)
    {
      // The name limit depends on the type, because a typed name is stored with a two-character
      // suffix such as "/M". With a field length of 14, a typed name may have at most 12
      // characters, and an untyped one 14.
      if (pbEntry.Type == MiscStrings.PhonebookEntryType_None)
      {
        if (pbEntry.Name.Length > myCore.CardCore.Phonebook.PhonebookData.NameFieldLength)
          return false;
      }
      else
      {
        if (pbEntry.Name.Length > myCore.CardCore.Phonebook.PhonebookData.NameFieldLength - 2)
          return false;
      }
      return true;
    }

    // Perform a name lookup within simPhonebook and savedphonebook and return the items found in a
    // display cache collection.
    public PhonebookCacheCollection LookupContacts(string target, PhonebookSortType whichField)
    {
      int j, i, pbCount;
      string upperTarget;
      string targetItem;
      PhonebookEntry tempBookItemPtr;
      PhonebookCacheCollection phonebook;
      bool keepGoing;
      PhonebookCacheCollection resultBook = new PhonebookCacheCollection();

      if (!string.IsNullOrEmpty(target))
      {
        upperTarget = target.ToUpper();
        for (j = 0; j < 2; j++)
        {
          if (j == 0)
            phonebook = SimPhonebook;
          else
            phonebook = SavedPhonebook;
          for (i = 0; i < phonebook.Count; i++)
          {
            // Do these sorts on a temporary copy, since we're only doing
            // a display use sort here.
            if (whichField == PhonebookSortType.NameAscending)
              targetItem = phonebook[i].Name.ToUpper();
            else
              targetItem = phonebook[i].Number.ToUpper();

            keepGoing = true;
            // This is a prefix match, not a case-sensitive one. "AN" matches "Ann" but not
            // "Joann". A target longer than the item never matches.
            for (int inner = 0; inner < upperTarget.Length && keepGoing != false; inner++)
            {
              if (inner < targetItem.Length)
              {
                if (upperTarget[inner] != targetItem[inner])
                  keepGoing = false;
              }
              else
                keepGoing = false;
            }

            // This branch does not check for duplicates, so an entry in both books is listed
            // twice. The empty-target branch below removes them.
            if (keepGoing)
            {
              tempBookItemPtr = new PhonebookEntry(phonebook[i].Name,
                                  phonebook[i].Type, phonebook[i].Number, phonebook[i].SimIndex);
              resultBook.Add(tempBookItemPtr);
            }
          }
        }
      }
      else
      {
        phonebook = SimPhonebook;
        for (i = 0; i < phonebook.Count; i++)
        {
          tempBookItemPtr = new PhonebookEntry(phonebook[i].Name,
                                  phonebook[i].Type, phonebook[i].Number, phonebook[i].SimIndex);
          PhonebookItemAddIfNotDup(tempBookItemPtr, resultBook);
        }
        phonebook = SavedPhonebook;
        for (i = 0; i < phonebook.Count; i++)
        {
          tempBookItemPtr = new PhonebookEntry(phonebook[i].Name,
                                  phonebook[i].Type, phonebook[i].Number, phonebook[i].SimIndex);
          PhonebookItemAddIfNotDup(tempBookItemPtr, resultBook);
        }
      }

      if (resultBook.Count > 1)
      {
        if (whichField == PhonebookSortType.NameAscending)
          resultBook.Sort(PhonebookEntry.CompareName);
        else
          resultBook.Sort(PhonebookEntry.CompareNumber);
      }
      return resultBook;
    }

    public void SetSimBookActive()
    {
      IsSimPhonebookActive = true;
      // The books are reached through the core's PhonebookCenter, which is this instance when the
      // core holds a single center.
      theActiveBook = myCore.PhonebookCenter.SimPhonebook;
      theInactiveBook = myCore.PhonebookCenter.SavedPhonebook;
    }

    public void SetSavedBookActive()
    {
      IsSimPhonebookActive = false;
      theActiveBook = myCore.PhonebookCenter.SavedPhonebook;
      theInactiveBook = myCore.PhonebookCenter.SimPhonebook;
    }

    public void SortActiveBook(string headerText, System.Windows.Forms.SortOrder direction)
    {
      // SortOrder.None leaves the book and the last sort unchanged.
      if (direction == System.Windows.Forms.SortOrder.None)
        return;
      else if (direction == System.Windows.Forms.SortOrder.Ascending)
      {
        if (headerText.Equals(langName))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareName);
          LastActiveSort = PhonebookSortType.NameAscending;
        }
        else if (headerText.Equals(langType))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareType);
          LastActiveSort = PhonebookSortType.TypeAscending;
        }
        else if (headerText.Equals(langNumber))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareNumber);
          LastActiveSort = PhonebookSortType.NumberAscending;
        }
        else if (headerText.Equals("SimIndex"))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareSimIndex);
          LastActiveSort = PhonebookSortType.SimIndexAscending;
        }
      }
      else
      {
        if (headerText.Equals(langName))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareNameReverse);
          LastActiveSort = PhonebookSortType.NameDescending;
        }
        else if (headerText.Equals(langType))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareTypeReverse);
          LastActiveSort = PhonebookSortType.TypeDescending;

        }
        else if (headerText.Equals(langNumber))
        {
          TheActiveBook.Sort(PhonebookEntry.CompareNumberReverse);
          LastActiveSort = PhonebookSortType.NumberDescending;
        }
      }
    }

    // Save any changes made on this screen. Handle either case, Sim or Desktop
    public void UpdateActiveStorage()
    {
      if (isSimPhonebookActive == false)
      {
        UpdateCsvFile();
        if (TheActiveBook.Count > 0)
          SavedDataState = PhonebookDataState.Normal;
        else
          SavedDataState = PhonebookDataState.Empty;
        SavedDataChanged.Notify(true);
      }
      else
      {
        // The NotAvailable test here comes before CheckSimAccessPossible, so SimCheckBypass cannot
        // force an update while there is no service. It can still force one while the mirror is
        // Locked.
        if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.NotAvailable)
        {
          if(myCore.PhonebookCenter.CheckSimAccessPossible() == true)
            myCore.CardCore.Phonebook.PhonebookData.ProcessSimCardPhonebookChange();
        }
      }
    }

    // Save any changes made on this screen. Handle either case, Sim or Desktop
    public void UpdateInactiveStorage()
    {
      if (isSimPhonebookActive == true)
      {
        UpdateCsvFile();
        // Distinguish between "Saved Book Empty" and "Saved Book Not Empty".
        // This will be better when Saved Book is columnized, but for now
        // we still show saved book as untabbed command separated list...
        if (TheActiveBook.Count > 0)
          SavedDataState = PhonebookDataState.Normal;
        else
          SavedDataState = PhonebookDataState.Empty;

        SavedDataChanged.Notify(true);
      }
      else
      {
        if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.NotAvailable)
        {
          myCore.CardCore.Phonebook.PhonebookData.ProcessSimCardPhonebookChange();
        }
      }
    }

    public static int ReturnSelectedItemIndex(PhonebookEntry pbEntry, PhonebookCacheCollection theBook)
    {
      if (pbEntry == null) return -1;
      if (theBook == null) return -1;

      for (int i = 0; i < theBook.Count; i++)
      {
        // Entries are identified by name and number together. Type and SimIndex are ignored, so
        // the first entry with the same pair is returned.
        if (theBook[i].Name == pbEntry.Name && theBook[i].Number == pbEntry.Number)
          return i;
      }
      return -1;
    }

    // Centralize the onList adding algorithm to check for dups
    public bool ProcessNewEntryAdd(PhonebookEntry pbEntry, bool isNewSimEntry)
    {
      if (isNewSimEntry == true)
      {
        if (CheckSimAccessPossible() == true)
        {
          // the PhonebookItemAdd method will add the new change entry as required
          ClearPhonebookChangeData();
          SetMirrorChangeType(PhonebookMirrorChangeType.AddEntries);
          if (PhonebookItemAddIfNotDup(pbEntry, simPhonebook) == true)
          {
            SortPhonebook(simPhonebook, LastSimSort);
            // The sim card will reply when complete, or with an error message.
            myCore.CardCore.Phonebook.PhonebookData.ProcessSimCardPhonebookChange();
            return true;
          }
          return false;
        }
        // When the sim cannot be reached, nothing is added, yet true is returned.
        return true;
      }

      SavedDataState = PhonebookDataState.Changing;
      SavedDataChanged.Notify(false);
      // Adding to the saved book only returns false for a null book or entry, so its result is
      // ignored and the file is always rewritten.
      PhonebookItemAddIfNotDup(pbEntry, savedPhonebook);
      SortPhonebook(savedPhonebook, LastSavedSort);
      UpdateCsvFile();
      SavedDataState = PhonebookDataState.Normal;
      SavedDataChanged.Notify(true);
      return true;
    }

    // Single, bool-valued function to add to a phonebook. Only use this
    // when we have a PhonebookEntry Object all set up with no format mismatches.
    // This will always do the DUPLICATE check as well.
    public bool PhonebookItemAddIfNotDup(PhonebookEntry pbEntry, PhonebookCacheCollection theBook)
    {

      bool duplicate = false;
      bool nameLengthBad = false;
      int maxNameLength = Core.CardCore.Phonebook.PhonebookData.NameFieldLength;
      // This is reset on every call, so after a batch it only reflects the last entry. Callers
      // that need the full picture use SkippedEntryCount.
      mySimOverFillAttempt = false;

      if (theBook == null) return true;
      if (pbEntry == null) return true;

      if (theBook.Count > 0)
      {
        for (int i = 0; i < theBook.Count; i++)
        {
          if (theBook[i].Name == pbEntry.Name && theBook[i].Number == pbEntry.Number)
          {
            duplicate = true;
            break;
          }
        }
      }

      // The name length is only checked against sim limits. Every rejection adds to
      // ExcessNameLengthCount, duplicates included.
      if ((theBook == simPhonebook)
          && NameLengthOkForType(pbEntry) == false)
      {
        myExcessNameLengthCount += 1;
        nameLengthBad = true;
      }

      if (duplicate == false)
      {
        if (theBook == SimPhonebook)
        {
          // An entry is only added to the sim while it is below the card's capacity and the name
          // fits. Otherwise it is counted as skipped and false is returned.
          if (SimBookSize < myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount
                && nameLengthBad == false)
          {
            theBook.Add(pbEntry);
            myCore.CardCore.Phonebook.PhonebookData.AddChangeEntry(pbEntry);
            return true;
          }
          mySimOverFillAttempt = true;
          mySkippedEntryCount += 1;
          return false;
        }
        // The saved book has no capacity limit. A duplicate returns true without being added.
        theBook.Add(pbEntry);
      }
      return true;
    }

    // Provide an atomic copy function. Returns flag telling if fail
    // due to sim overfill. Places remove operations for remove case on the ChangeData
    // Collection, if it is the sim phonebook. This is queued up and dispatched to the
    // model.
    // -----------------------------------------------------------------------------
    // Note: Need to check for duplicates in sim phonebook on either action
    public bool PhonebookItemsCopyMove(bool isCopyAction)
    {
      int count = SelectedList.Count;
      bool returnValue = true;
      mySkippedEntryCount = 0;
      myExcessNameLengthCount = 0;

      // Possible problem here: If the user was in middle of an add or an update
      // of a simphonebook entry and did not press Okay, then ChangeData would have
      // some extra leftover data, and this would cause the model to dump it into the
      // sim phonebook via the telephony controller, since it is on the queue. To
      // prevent this, the doAdd and doUpdate handlers set CHangeData only "on the Okay".
      // However, we can't do this for the done handler, because we want the all new
      // PB items to go into the sim. So instead we just blow away the telephony
      // models data first in this method...
      // -----------
      // first delete all data hanging around, so it must all have come from the model
      // change entry collection. But it is a local collection in the telephonycontroller,
      // so this next method purges it.
      myCore.CardCore.Phonebook.PhonebookData.SimPhonebookChangeData.Clear();

      for (int index = 0; index < count; index++)
      {
        bool itemReturn = PhonebookItemAddIfNotDup(SelectedList[index], TheInactiveBook);
        // Track overall status. If one fails, then whole operation
        // is slightly unsuccessful, even if some entries got added.
        if (itemReturn == false)
          returnValue = false;
        if (isCopyAction == false)
        {
          // Only remove if it is not a dup
          if (itemReturn == true)
          {
            int itemIndex = ReturnSelectedItemIndex(
                  SelectedList[index], theActiveBook);
            if (itemIndex != -1)
            {
              // Removals from the sim are queued as change entries before the row is dropped. For
              // a move from the sim, the queue therefore holds the removals.
              if (theActiveBook == SimPhonebook)
                myCore.CardCore.Phonebook.PhonebookData.AddChangeEntry(SelectedList[index]);
              theActiveBook.RemoveAt(itemIndex);
            }
          }
        }
      }

      // MirrorChangeType tells the card how to read the queued entries. A copy out of the sim
      // queues no change, so it uses None.
      if (isCopyAction == false)
      {
        if (theActiveBook == SimPhonebook)
          myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.DeleteEntries;
        else
          myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.AddEntries;
      }
      else if (theActiveBook == SimPhonebook)
        myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.NoChange;
      else
        myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.AddEntries;

      ResortInactiveBook();
      return returnValue;
    }

    // This method lets us resort if items changed but their sort position did not.
    public void ResortInactiveBook()
    {
      // Bail out quickly if 0 or 1 item...
      if (TheInactiveBook.Count < 2)
        return;
      // Sort inactive phonebook
      SortPhonebook(TheInactiveBook, LastInactiveSort);
    }

    // This method lets us resort if items changed but their sort position did not.
    public void ResortActiveBook()
    {
      // Bail out quickly if 0 or 1 item...
      if (TheActiveBook.Count < 2)
        return;
      // Sort active phonebook
      SortPhonebook(TheActiveBook, LastActiveSort);
    }


    // Pass any phonebook, any sort key.
    public static void SortPhonebook(PhonebookCacheCollection theBook, PhonebookSortType whichSort)
    {
      switch (whichSort)
      {
        // Each case sorts in place and returns. A sort type not listed here leaves the book
        // unchanged.
        case (PhonebookSortType.NameAscending):
          theBook.Sort(PhonebookEntry.CompareName);
          return;
        case (PhonebookSortType.NumberAscending):
          theBook.Sort(PhonebookEntry.CompareNumber);
          return;
        case (PhonebookSortType.TypeAscending):
          theBook.Sort(PhonebookEntry.CompareType);
          return;

        case (PhonebookSortType.NameDescending):
          theBook.Sort(PhonebookEntry.CompareNameReverse);
          return;
        case (PhonebookSortType.NumberDescending):
          theBook.Sort(PhonebookEntry.CompareNumberReverse);
          return;
        case (PhonebookSortType.TypeDescending):
          theBook.Sort(PhonebookEntry.CompareTypeReverse);
          return;

        case (PhonebookSortType.SimIndexAscending):
          theBook.Sort(PhonebookEntry.CompareSimIndex);
          return;
      }
    }

    // Completely erase active book, and load with :
    // new .csv data.
    public bool ReplaceActiveBook(string sourceFileName)
    {
      // The file is read into a scratch book first, so a read that yields nothing leaves the
      // active book untouched.
      PhonebookCacheCollection newEntries = new PhonebookCacheCollection();
      if (ReadPhonebookFile(sourceFileName, newEntries) == false && newEntries.Count == 0)
        return false;
      theActiveBook.Clear();
      bool returnValue;

      if (IsSimPhonebookActive)
      {
        myCore.CardCore.Phonebook.PhonebookData.MirrorState = PhonebookDataState.Changing;
        returnValue = ReadPhonebookFile(sourceFileName, theActiveBook);

        // Care-ful! This does a bunch of stuff to the model thread..
        // We must blow away whatever is there, since it is all stuff we want to erase first.
        myCore.CardCore.Phonebook.PhonebookData.EraseChangeData();
        myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.ReplaceAllEntries;
        // Establish SimIndex Field..
        for (int i = 0; i < SimBookSize; i++)
        {
          SimPhonebook[i].SimIndex = i + 1;
          PhonebookEntry tempBookItemPtr =
              new PhonebookEntry(SimPhonebook[i].Name,
              SimPhonebook[i].Type, SimPhonebook[i].Number, SimPhonebook[i].SimIndex);
          myCore.CardCore.Phonebook.PhonebookData.SimPhonebookChangeData.Add(tempBookItemPtr);
        }
        ResortActiveBook();
        UpdateActiveStorage();
      }
      else
      {
        SavedDataState = PhonebookDataState.Changing;
        SavedDataChanged.Notify(false);
        returnValue = ReadPhonebookFile(sourceFileName, theActiveBook);
        ResortActiveBook();
        UpdateActiveStorage();
        SavedDataState = PhonebookDataState.Normal;
        SavedDataChanged.Notify(true);
      }
      return returnValue;
    }

    // Add new .csv data but check for duplicates, and insist on sim compatibility.
    public bool MergeWithActiveBook(string sourceFileName)
    {
      selectedList.Clear();
      bool returnValue = ReadPhonebookFile(sourceFileName, selectedList);
      // Entries are read into selectedList first, which replaces the user's current selection, and
      // then merged one by one with duplicate checks.
      int itemsAdded = selectedList.Count;

      if (IsSimPhonebookActive)
      {
        myCore.CardCore.Phonebook.PhonebookData.MirrorState = PhonebookDataState.Changing;
        myCore.CardCore.Phonebook.PhonebookData.EraseChangeData();
        myCore.CardCore.Phonebook.PhonebookData.MirrorChangeType = PhonebookMirrorChangeType.AddEntries;

        for (int i = 0; i < itemsAdded; i++)
        {
          if (PhonebookItemAddIfNotDup(selectedList[i], theActiveBook) == false)
            returnValue = false;
        }
        ResortActiveBook();
        UpdateActiveStorage();
      }
      else
      {
        SavedDataState = PhonebookDataState.Changing;
        SavedDataChanged.Notify(false);

        for (int i = 0; i < itemsAdded; i++)
        {
          // Results are ignored for the saved book because it has no capacity or name limit. Parse
          // failures still reach returnValue.
          PhonebookItemAddIfNotDup(selectedList[i], theActiveBook);
        }
        ResortActiveBook();
        UpdateActiveStorage();
        SavedDataState = PhonebookDataState.Normal;
        SavedDataChanged.Notify(true);
      }
      return returnValue;
    }

    // This function returns the name from the specified number. Currently only called when an incoming call
    // occurs.  The phonebook controller will call this method.  The method can search both the Simphonebook
    // and the SavedPhonebook.
    public string GetNameFromNumber(string theNumber)
    {
      int max;

      // The sim book is searched first, so its name wins when both books hold the number. The
      // match must be exact, with no separator stripping.
      if (SimBookSize > 0)
      {
        max = SimBookSize;
        for (int i = 0; i < max; i++)
        {
          if (simPhonebook[i].Number == theNumber)
            return simPhonebook[i].Name;
        }
      }
      if (SavedPhonebook.Count > 0)
      {
        max = SavedPhonebook.Count;
        for (int i = 0; i < max; i++)
        {
          if (savedPhonebook[i].Number == theNumber)
            return savedPhonebook[i].Name;
        }
      }
      return MiscStrings.IncomingCall_Unknown;
    }

    // -----------------------------------------------------------------------------
    // Respond to a change in the software version.  This can either mean that a
    // software version came up for the first time, or that the version is no longer
    // available.
    void OnCardChange(object sender, EventArgs e)
    {
      CardChangedPropagate.Notify(true);
    }

    // -----------------------------------------------------------------------------
    // This is called only to update the progress of a sim command 
    void OnSimUpdateProgress(object sender, EventArgs e)
    {
      SimProgressChangedPropagate.Notify(true);
    }

    // -----------------------------------------------------------------------------
    // Called whenever new phonebook data comes in from the core SIM class.  We need
    // to reconnect the new non-null list.
    void OnPhonebookSimDataChange(object sender, EventArgs e)
    {
      try
      {
        PhonebookDataState state = myCore.CardCore.Phonebook.PhonebookData.MirrorState;

        switch (state)
        {
          case(PhonebookDataState.NotAvailable):
          case(PhonebookDataState.Empty):
          case(PhonebookDataState.Locked):
          case(PhonebookDataState.PbInitializing):
          case(PhonebookDataState.Changing):
            SimDataChangedPropagate.Notify(true);
            break;
          case (PhonebookDataState.Normal):
          case(PhonebookDataState.Ready):
            // Only the Ready state reloads simPhonebook from the mirror data. Normal keeps the
            // current list and only re-sorts it.
            if (state == PhonebookDataState.Ready)
            {
              // These statements are just in case the user is mid update in case the save
              // gets hit before the sim save succeeds, or if the sim save times out.
              // Otherwise, the received command data is transferred into the sim
              // object's own local storage.

              simPhonebook.Clear();
              for (int i = 0; i < myCore.CardCore.Phonebook.PhonebookData.UsedEntryCount; i++)
              {
                PhonebookEntry tempBookItemPtr =
                    new PhonebookEntry(myCore.CardCore.Phonebook.PhonebookData.SimPhonebookMirrorData[i].Name,
                    myCore.CardCore.Phonebook.PhonebookData.SimPhonebookMirrorData[i].Type,
                    myCore.CardCore.Phonebook.PhonebookData.SimPhonebookMirrorData[i].Number,
                    myCore.CardCore.Phonebook.PhonebookData.SimPhonebookMirrorData[i].SimIndex);
                simPhonebook.Add(tempBookItemPtr);
              }
            }

            // Since it is VERY inefficient to sort the JSON list, which
            // was originally a List of List of string, we must sort
            // the  List of PhonebookEntry object here,
            // and the RefreshAllLists just dumps the sorted phonebook
            // objects into the List<List<string>> for display. 
            simPhonebook.Sort(PhonebookEntry.CompareName);
            LastSimSort = PhonebookSortType.NameAscending;

            SimDataChangedPropagate.Notify(true);
            break;
          default:
            break;
        }
      }
      catch (Exception ex)
      {
        Log.Presenter("OnPhonebookSimDataChange : " + ex.ToString());
      }
    }

    // Called from the app if the user selects to use saved phonebook database,
    // instead of sim phonebook.. We can read the file, and when the user exits the
    // app, we call UpdateCsvFile() (which is also called when the app does an update
    // of the desktop phonebook, which it is in the same state as is possible with
    // a saved control...)
    public bool GetSavedPhonebookFromFile()
    {
      savedPhonebook.Clear();
      bool returnValue;
      // This is the same file that UpdateCsvFile writes, so saved entries survive between runs.
      string theFile =  PresenterCore.GetFilePath(true) + "\\Phonebook.csv";
      if(System.IO.File.Exists(theFile) == false)
      {
        // A missing file is not an error. It leaves an empty saved book and sends no notification.
        SavedDataState = PhonebookDataState.Empty;
        return true;
      }
      
      SavedDataState = PhonebookDataState.Changing;
      SavedDataChanged.Notify(false);
      returnValue = ReadPhonebookFile(theFile, savedPhonebook);
      // The saved book always loads by name ascending, even if LastSavedSort says otherwise.
      SavedPhonebook.Sort(PhonebookEntry.CompareName);
      SavedDataState = PhonebookDataState.Normal;
      SavedDataChanged.Notify(true);
      return returnValue;
    }

    // Provide a computer-imported ".csv" phonebook database. Not tied to sim card.
    // User may edit it on the desktop, and import it again while active on the
    // sim side as well. It will be loaded into the sim at that point.

    // Use the Common file location..
    // Report to user when complete via
    // background error message.

    // Declare any field here so that we don't create extra memory overhead
    // On every field and line written -- At the expense of intelligibility...
    public List<string> fields;
    public List<List<string>> inputLines;
    public StringBuilder fieldAssembly;

    public int maxNumberOfFields;
    public int minNumberOfFields;

    // Called on end of field
    public void NewField()
    {
      // A new StringBuilder is made rather than cleared, because each field string has already
      // been copied out.
      fields.Add(fieldAssembly.ToString());
      fieldAssembly = new StringBuilder();
    }

    // Called on end of line
    public void NewLine()
    {
      NewField();    // Make sure field that we are building gets included
      inputLines.Add(fields);
      if (fields.Count > maxNumberOfFields)
        maxNumberOfFields = fields.Count;
      if (fields.Count < minNumberOfFields)
        minNumberOfFields = fields.Count;
      // Each line needs its own list, because the previous one is now stored in inputLines.
      fields = new List<string>(10);
    }

    // This method does the wholesale job of reading the .csv data from a file, 
    // and sending the data to the selected target phonebook object.
    public bool ReadPhonebookFile(string theFile, PhonebookCacheCollection theBook)
    {
      CsvParserStates state = CsvParserStates.StartOfField;
      fields = new List<string>();
      inputLines = new List<List<string>>();
      fieldAssembly = new StringBuilder();
      char[] p = new char[1];

      if (theFile == null) return false;
      if (theBook == null) return false;

      this.maxNumberOfFields = 0;
      // The minimum starts high so that the first line's field count always replaces it.
      this.minNumberOfFields = 1000;

      this.myRecentInputFileName = theFile;
      if (File.Exists(theFile) == false)
      {
        // On non-existant files, there is no worry of having output bad .csv file
        myFileErrorType = CsvFileErrorType.FileNonexistentOrZeroLength;
        return false;
      }

      // FileShare.None makes the open fail with an exception if another program holds the file.
      FileStream fs = new FileStream(theFile, FileMode.Open, FileAccess.Read, FileShare.None);
      if (fs.Length == 0)
      {
        // On zero-length files, there is no worry of having output bad .csv files.
        fs.Close();
        myFileErrorType = CsvFileErrorType.FileNonexistentOrZeroLength;
        return false;
      }

      // Handle all inputs here. NOte: If we have a mixed set, we can still create faulty .csv for
      // export, so do what we can here to prevent that at least ... 
      bool allWentOk = true;
      bool inputFormatOk = false;
      myFileErrorType = CsvFileErrorType.FileOk;
      mySkippedEntryCount = 0;
      myBadFormatCount = 0;
      mySimOverFillAttempt = false;

      StreamReader parser = new StreamReader(fs);  // We will make each one large!
      // The file is read one character at a time through a simple state machine. StartOfField,
      // InQuotes, EscapeQuote and CopyTillComma cover plain and quoted fields, and a doubled quote
      // inside quotes yields one literal quote. Every '\r' is dropped, so both CRLF and LF line
      // ends work.
      for (int i = parser.Read(p, 0, 1); i > 0; i = parser.Read(p, 0, 1))
      {
        switch (state)
        {
          case (CsvParserStates.StartOfField):
            switch (p[0])
            {
              case ('\r'):
                continue;
              case ('\"'):
                state = CsvParserStates.InQuotes;
                continue;
              case (','):
                NewField();
                continue;
              case ('\n'):
                NewLine();
                continue;
              default:
                fieldAssembly.Append(p[0]);
                state = CsvParserStates.CopyTillComma;
                continue;
            }

          case (CsvParserStates.InQuotes):
            switch (p[0])
            {
              case ('\r'):
                continue;
              case ('\"'):
                state = CsvParserStates.EscapeQuote;
                continue;
              // A newline inside an open quote is kept as part of the field, and the state
              // stays InQuotes.
              case ('\n'):
                fieldAssembly.Append(p[0]);
                continue;
              default:
                fieldAssembly.Append(p[0]);
                continue;
            }
          case (CsvParserStates.EscapeQuote):
            switch (p[0])
            {
              case ('\r'):
                continue;
              case ('\"'):
                fieldAssembly.Append(p[0]);
                state = CsvParserStates.InQuotes;
                continue;
              case (','):
                NewField();
                state = CsvParserStates.StartOfField;
                continue;
              case ('\n'):
                NewLine();
                state = CsvParserStates.StartOfField;
                continue;
              default:
                fieldAssembly.Append(p[0]);
                state = CsvParserStates.CopyTillComma;
                continue;
            }
          case (CsvParserStates.CopyTillComma):
            switch (p[0])
            {
              case ('\r'):
                continue;
              case ('\n'):
                NewLine();
                state = CsvParserStates.StartOfField;
                continue;
              case (','):
                NewField();
                state = CsvParserStates.StartOfField;
                continue;
              default:
                fieldAssembly.Append(p[0]);
                continue;
            }
          default:
            continue;
        }
      }

      // A last line without a trailing newline is passed to NewLine here, so it is imported too.
      if (state != CsvParserStates.StartOfField || fields.Count > 0)
        NewLine();
      fs.Close();
      parser.Close();

      // Check for exact match first...
      if (inputFormatOk == false)
      {
        // Only the widest line decides the layout, so one line with three fields pushes the whole
        // file past the two-column branch.
        if (this.maxNumberOfFields == 2)
        {
          inputFormatOk = true;
          for (int lineIndex = 0; lineIndex < inputLines.Count; lineIndex++)
          {
            if (inputLines[lineIndex].Count > 1
              && inputLines[lineIndex][0] != string.Empty
              && inputLines[lineIndex][1] != string.Empty)
            {
              string theName = inputLines[lineIndex][0];
              string theNumber = inputLines[lineIndex][1];
              string typeString;
              // A name such as "Ann/M" splits into name "Ann" and type Mobile. The name must be
              // longer than two characters, so "/M" alone keeps no type. Any unknown suffix leaves
              // the name whole with the no-type label.
              if (theName.Length > 2)
                typeString = theName.Substring(theName.Length - 2, 2);
              else
                typeString = string.Empty;
              if (typeString.Equals("/M"))
                typeString = langMobile;
              else if (typeString.Equals("/H"))
                typeString = langHome;
              else if (typeString.Equals("/W"))
                typeString = langWork;
              else if (typeString.Equals("/O"))
                typeString = langOther;
              else
                typeString = langNoType;
              if (!typeString.Equals(langNoType))
                theName = theName.Substring(0, theName.Length - 2);

              PhonebookEntry tempPbItem = new PhonebookEntry(theName, typeString, theNumber, -1);
              // Check Duplicate, and Checking for Digits
              if (AddIfNumberOk(tempPbItem, theBook) == false)
                allWentOk = false;
            }
            else
            {
              // A line with a missing or empty field marks the file as corrupted, but good lines
              // already added stay in the book.
              myBadFormatCount++;
              myFileErrorType = CsvFileErrorType.FileCorrupted;
              allWentOk = false;
            }
          }
        }
      }

      // Big truck like outlook csv format for contacts.
      if ((inputFormatOk == false) && (this.maxNumberOfFields > 6))
      {
        // pick out specific columns, and reject all others...
        int firstNameLocation = -1;
        int middleNameLocation = -1;
        int lastNameLocation = -1;
        int businessPhoneLocation = -1;
        int business2PhoneLocation = -1;
        int homePhoneLocation = -1;
        int mobilePhoneLocation = -1;

        // Columns are found from the header row by exact, case-sensitive text. The first matching
        // column wins if a header is repeated. All seven headers must be present or this layout is
        // skipped.
        for (int column = 0; column < inputLines[0].Count; column++)
        {
          string headerColumn = inputLines[0][column];
          if (firstNameLocation == -1 && headerColumn.Equals("First Name"))
            firstNameLocation = column;
          if (middleNameLocation == -1 && headerColumn.Equals("Middle Name"))
            middleNameLocation = column;
          if (lastNameLocation == -1 && headerColumn.Equals("Last Name"))
            lastNameLocation = column;
          if (businessPhoneLocation == -1 && headerColumn.Equals("Business Phone"))
            businessPhoneLocation = column;
          if (business2PhoneLocation == -1 && headerColumn.Equals("Business Phone 2"))
            business2PhoneLocation = column;
          if (homePhoneLocation == -1 && headerColumn.Equals("Home Phone"))
            homePhoneLocation = column;
          if (mobilePhoneLocation == -1 && headerColumn.Equals("Mobile Phone"))
            mobilePhoneLocation = column;
        }

        if (firstNameLocation != -1 && middleNameLocation != -1 && lastNameLocation != -1
            && businessPhoneLocation != -1 && business2PhoneLocation != -1
            && homePhoneLocation != -1 && mobilePhoneLocation != -1)
        {
          inputFormatOk = true;
          // Line 0 is the header, so data starts at 1. Each line is indexed by column position, so
          // a data line too short to hold every needed column is skipped.
          int lastNeededColumn = Math.Max(Math.Max(Math.Max(firstNameLocation, middleNameLocation),
              Math.Max(lastNameLocation, businessPhoneLocation)),
              Math.Max(Math.Max(business2PhoneLocation, homePhoneLocation), mobilePhoneLocation));
          for (int line = 1; line < inputLines.Count; line++)
          {
            if (inputLines[line].Count <= lastNeededColumn)
              continue;
            StringBuilder fullName = new StringBuilder();
            // The name is built as "Last, First Middle", for example "Lee, Ann B". The comma makes
            // ExportPhonebook quote it later.
            fullName.Append(inputLines[line][lastNameLocation]);
            fullName.Append(", ");
            fullName.Append(inputLines[line][firstNameLocation]);
            if (inputLines[line][middleNameLocation] != string.Empty)
            {
              fullName.Append(" ");
              fullName.Append(inputLines[line][middleNameLocation]);
            }
            string theName = fullName.ToString();
            // Each non-empty phone column becomes its own entry with the same name. Both business
            // columns map to Work.
            if (inputLines[line][businessPhoneLocation] != string.Empty)
            {
              string phoneNumber = GetUnformattedNumberString(inputLines[line][businessPhoneLocation]);
              PhonebookEntry tempPbItem = new PhonebookEntry(theName, langWork, phoneNumber, -1);
              // Check Duplicate, and Checking for Digits
              if (AddIfNumberOk(tempPbItem, theBook) == false)
                allWentOk = false;
            }
            if (inputLines[line][business2PhoneLocation] != string.Empty)
            {
              string phoneNumber = GetUnformattedNumberString(inputLines[line][business2PhoneLocation]);
              PhonebookEntry tempPbItem = new PhonebookEntry(theName, langWork, phoneNumber, -1);
              // Check Duplicate, and Checking for Digits
              if (AddIfNumberOk(tempPbItem, theBook) == false)
                allWentOk = false;
            }
            if (inputLines[line][homePhoneLocation] != string.Empty)
            {
              string phoneNumber = GetUnformattedNumberString(inputLines[line][homePhoneLocation]);
              PhonebookEntry tempPbItem = new PhonebookEntry(theName, langHome, phoneNumber, -1);
              // Check Duplicate, and Checking for Digits
              if (AddIfNumberOk(tempPbItem, theBook) == false)
                allWentOk = false;
            }
            if (inputLines[line][mobilePhoneLocation] != string.Empty)
            {
              string phoneNumber = GetUnformattedNumberString(inputLines[line][mobilePhoneLocation]);
              PhonebookEntry tempPbItem = new PhonebookEntry(theName, langMobile, phoneNumber, -1);
              // Check Duplicate, and Checking for Digits
              if (AddIfNumberOk(tempPbItem, theBook) == false)
                allWentOk = false;
            }
          }
        }
      }

      // Phonebook format with fields that could do either type
      if (inputFormatOk == false)
      {
        // digitCounts is sized by the widest line, so every column index on every line fits in it.
        int[] digitCounts = new int[this.maxNumberOfFields];
        int textFieldCount = 0;
        int digitFieldCount = 0;
        int textFieldNumber = -1;
        // If digits turn out to be only field, it essentially is meaningless Name.. 
        int digitFieldNumber = -1;
        // Determine which field had most valid digits and text if any in any of the lines...
        for (int lines = 0; lines < inputLines.Count; lines++)
        {
          for (int column = 0; column < inputLines[lines].Count; column++)
          {
            string stringField = inputLines[lines][column];
            // Non-empty fields that do not look like dates or times are counted per column. The
            // counter is shared, so a column's text and number hits add up together. After each
            // increment the column is recorded as the number column or the text column, depending
            // on the field. The last column to take the lead with its running count wins each
            // role.
            if (stringField != string.Empty && CheckForDateData(stringField) == false)
            {
              digitCounts[column]++;
              if (CheckForPhoneNumberData(stringField) == true)
              {     // numeric parts 
                if (digitCounts[column] > digitFieldCount)
                {
                  digitFieldCount = digitCounts[column];
                  digitFieldNumber = column;
                }
              }
              else
              {
                if (digitCounts[column] > textFieldCount)
                {
                  textFieldCount = digitCounts[column];
                  textFieldNumber = column;
                }
              }
            }
          }
        }

        // Having found the main two columns, we can now build phonebook entries by
        // putting the String version of the number into the number (since a new
        // entry is made when you p[ress done, or when a new entry is added/merged.
        // We call the type defualt, since all the types are going to be on one
        // of these columns, and we will have extracted a PhonebookEntry.

        if (textFieldCount > 0 && digitFieldCount > 0
          && textFieldNumber != -1 && digitFieldNumber != -1 )
        {
          // Every line is used, header included. A header row only yields an entry if its number
          // cell passes AddIfNumberOk.
          for (int line = 0; line < inputLines.Count; line++)
          {
            // A line too short to hold both the name and the number column is skipped.
            if (inputLines[line].Count <= Math.Max(textFieldNumber, digitFieldNumber))
              continue;
            string theName = inputLines[line][textFieldNumber];
            if (theName != string.Empty
              && CheckForDateData(theName) == false)
            {
              if (inputLines[line][digitFieldNumber] != string.Empty)
              {
                string phoneNumber = GetUnformattedNumberString(inputLines[line][digitFieldNumber]);
                PhonebookEntry tempPbItem = new PhonebookEntry(theName, langNoType,
                                                                phoneNumber, -1);
                // inputFormatOk becomes true only once at least one line yields a name and a
                // number. A file where no line pairs up falls through to the corrupted result
                // below.
                inputFormatOk = true;
                if (AddIfNumberOk(tempPbItem, theBook) == false)
                  allWentOk = false;
              }
            }
          }
        }
      }

      if (inputFormatOk == false)
      {
        // With no layout recognised, every parsed line counts as bad format.
        this.myBadFormatCount = inputLines.Count;
        myFileErrorType = CsvFileErrorType.FileCorrupted;
        allWentOk = false;
      }

      return allWentOk;
    }

    // This method strips all separator characters and creates a string that is ready to
    // assemble into a PhonebookEntry and add to a phonebook.
    public string GetUnformattedNumberString(string inputString)
    {
      StringBuilder numberAssembly = new StringBuilder();
      for (int sIndex = 0; sIndex < inputString.Length; sIndex++)
      {
        // Only brackets, dashes and spaces are removed. Dots or letters stay, and AddIfNumberOk
        // later rejects them.
        if (inputString[sIndex] != '(' &&
            inputString[sIndex] != ')' &&
            inputString[sIndex] != '-' &&
            inputString[sIndex] != ' ')
        {
          numberAssembly.Append(inputString[sIndex]);
        }
      }
      return numberAssembly.ToString();
    }

    // Quick run-down of phone number existence...
    public bool CheckForPhoneNumberData(string numberString)
    {
      bool isNumericField = true;
      int exemptCharacters = 0;

      // A leading '+' is skipped, and a leading '-' rejects the field. Brackets, dashes and spaces
      // are allowed but not counted. For example, "+1 (555) 123-4567" gives 17 characters minus 5
      // exempt, which is 12. That is at least 10, so it passes.
      for (int q = 0; q < numberString.Length && isNumericField != false; q++)
      {
        if (q != 0 || numberString[q] != '+')
        {
          if (q == 0 && numberString[q] == '-')
            isNumericField = false;
          else if (numberString[q] == '('
          || numberString[q] == ')'
          || numberString[q] == '-'
          || numberString[q] == ' ')
          {
            exemptCharacters += 1;
          }
          else if (Char.IsDigit(numberString[q]) == false)
          {
            isNumericField = false;
          }
        }
      }
      if (isNumericField == true) {
        // Fewer than ten characters after removing separators are treated as not a phone number.
        // The count includes a leading '+'.
        if (numberString.Length - exemptCharacters < 10) {
          isNumericField = false;
        }
      }
      return isNumericField;
    }

    bool CheckForDateData(string textString)
    {
      bool hasDateChars = false;
      bool hasDigits = false;
      bool hasTextChars = false;

      // This returns true only for text made up of digits, '/' or ':', spaces, and the letters A,
      // P and M. For example, "12/03/2020" and "3:15 PM" count as dates, but "Ann 3/4" does not.
      for (int q = 0; q < textString.Length; q++)
      {
        char next = textString[q];
        if (next == '/' || next == ':')
          hasDateChars = true;
        else if (Char.IsDigit(next))
        {
          hasDigits = true;
        }
        else if (next == 'P' || next == 'p'
                  || next == 'A' || next == 'a'
                  || next == 'M' || next == 'm'
                  || next == ' ')
        { ; }         // Do Nothing.. 
        else
        {
          hasTextChars = true;
        }
      }
      return (hasDateChars && hasDigits && !hasTextChars);
    }

    // This function is used to add a new .csv item, together with its checking.
    // It is substantially the same is PhonebookItemAddIfNotDup, but we want
    // to use the .csv error interceptors,. which are not useful at other times
    public bool AddIfNumberOk(PhonebookEntry pbEntry, PhonebookCacheCollection theBook)
    {
      bool stringDataFound = false;
      bool isAcceptableBook = true;
      string theNumberField;
      int maxNameLength = Core.CardCore.Phonebook.PhonebookData.NameFieldLength;
      theNumberField = pbEntry.Number;
      // Only digits are accepted after an optional leading '+'. An empty number passes this loop.
      for (int q = 0; q < theNumberField.Length && stringDataFound == false; q++)
      {
        if (q != 0 || theNumberField[q] != '+')
        {
          if (Char.IsDigit(theNumberField[q]) == false)
          {
            this.myBadFormatCount++;
            stringDataFound = true;
            myFileErrorType = CsvFileErrorType.FileCorrupted;
            isAcceptableBook = false;
          }
        }
      }
      // The sim is checked for being full before the name length is. A full sim counts the entry
      // as skipped rather than as bad format. A number already rejected above is not counted
      // twice.
      if ((theBook == simPhonebook)
          && (SimPhonebook.Count == myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount)
          && stringDataFound == false)
      {
        mySimOverFillAttempt = true;
        this.mySkippedEntryCount++;
        isAcceptableBook = false;
      }
      else if ((theBook == simPhonebook)
                && NameLengthOkForType(pbEntry) == false)
      {
        this.myBadFormatCount++;
        myFileErrorType = CsvFileErrorType.FileCorrupted;
        isAcceptableBook = false;
      }
      else if (stringDataFound == false)
      {
        // This is a list dup control only, in case an entry fits the error test
        // but this entry is not being added to the sim because of overfill...
        bool foundDuplicate = false;
        // A duplicate means the same name and number. Such an entry is quietly not added and still
        // returns true.
        for (int i = 0; i < theBook.Count && foundDuplicate == false; i++)
        {
          if (theBook[i].Name == pbEntry.Name && theBook[i].Number == pbEntry.Number)
          { 
            foundDuplicate = true;
          }
        }
        // Go ahead and add it if it is not a dup.

        if (foundDuplicate == false)
        {
          theBook.Add(pbEntry);
        }
      }
      return isAcceptableBook;
    }

    // Call this frequently whenever we want to update the desktop
    // phonebook with local saved changes
    // We dont worry about signalling state here: It was made decided up front whether
    // the saved phonebook is current until the app exits, although the sim may be updated often..
    public void UpdateCsvFile()
    {
      string OutFile = (PresenterCore.GetFilePath(true)) + "\\Phonebook.csv";
      ExportPhonebook(OutFile, SavedPhonebook);
    }

    // ------------------------
    // This method exports the given phonebook into the target file as delimited data.

    // This has no user-visible effect, since this file is not shared...

    // Also, we write the file out on every save, since the device may
    // suddenly run out of a battery and die before we get a chance to 
    // shut down, and we will lose all our updates. It is also simply
    // a more elegant way to program. -- It is a small extra file write. 
    public void ExportPhonebook(string targetFile, PhonebookCacheCollection theBook)
    {

      // The old file is deleted first, so an empty or null book leaves no file. On the next start
      // that reads as Empty.
      if (File.Exists(targetFile) == true)
      {
        File.Delete(targetFile);
      }

      if (theBook == null) return;
      if (theBook.Count == 0) return;

      string formattedName;
      string tempName;

      FileStream fs = new FileStream(targetFile,
      FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
      StreamWriter writer = new StreamWriter(fs);

      for (int j = 0; j < theBook.Count; j++)
      {
        outputLine = new StringBuilder();
        // The type is written back as a two-character name suffix, which the two-column reader
        // splits off again. An unknown type gets no suffix.
        if (theBook[j].Type.Equals(langWork))
          tempName = "/W";
        else if (theBook[j].Type.Equals(langHome))
          tempName = "/H";
        else if (theBook[j].Type.Equals(langMobile))
          tempName = "/M";
        else if (theBook[j].Type.Equals(langOther))
          tempName = "/O";
        else
          tempName = "";

        formattedName = theBook[j].Name + tempName;
        // Only fields with a comma are quoted. Embedded quotes are not doubled, so a name
        // containing '"' will not read back the same.
        if (formattedName.Contains(","))
        {
          outputLine.Append("\"");
          outputLine.Append(formattedName);
          outputLine.Append("\",");
        }
        else
        {
          outputLine.Append(formattedName);
          outputLine.Append(",");
        }

        if (theBook[j].Number.Contains(","))
        {
          outputLine.Append("\"");
          outputLine.Append(theBook[j].Number);
          outputLine.Append("\"");
        }
        else
        {
          outputLine.Append(theBook[j].Number);
        }
        // CRLF line ends are written. The reader drops '\r', so the file reads back the same way.
        outputLine.Append("\r\n");
        writer.Write(outputLine);
      }
      writer.Close();
      fs.Close();
    }
  } // end of Class PhonebookCenter
} // end of namespace 
