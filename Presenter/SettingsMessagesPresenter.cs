/*
 * Settings page for message handling: moving messages out of the inbox, playing a sound, and which
 * SMS character sets, 7-bit GSM and UCS2, may be used. Start loads these from UserSettings and
 * falls back to ApplicationSettings when no character set is stored. The startingUp flag keeps
 * that load from marking the page dirty or from scheduling a character-set write. Ok and Apply
 * require at least one character set to be allowed. They then call SaveSettings, which writes the
 * flags, writes the character-set mask only if it was changed, and moves messages out of the inbox
 * when that option is on. Validity, cell broadcast, bearer and user-defined character-set options
 * are read straight from the application settings.
 */
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;


namespace Gardetix.TeldaLor.Pcsw.Presenter
{
  /*************************************************************************/
  /// <summary>
  /// Settings presenter.
  /// </summary>
  public class SettingsMessagesPresenter : SettingsSubPresenter, ISettingsMessagesPresenter
  {
    private SettingsPresenter myPresenter;
    private ISettingsMessagesView myView;
    private bool myMoveFromInbox;
    private bool myPlaySound;
    private bool allowSevenBitGsmCharacterSet;
    private bool allowUnicodeCharacterSet;
    /// <summary>
    /// Once set by a character-set change it is not reset anywhere in this class, so every later
    /// save rewrites the stored mask.
    /// </summary>
    private bool updateSmsCharacterSet = false;

    /// <summary>
    /// True only inside Start, while stored values are loaded into the presenter and the view.
    /// </summary>
    private bool startingUp = false;

	  public bool MoveFromInbox { get { return myMoveFromInbox; } }
    public bool PlaySound { get { return myPlaySound; } }
   	public bool MessageValidity { get { return myPresenter.PresenterCore.ApplicationSettings.MessageValidity; } }
    public bool CellBroadCast { get { return myPresenter.PresenterCore.ApplicationSettings.CellBroadcast; } }
    public bool MessageBearer { get { return myPresenter.PresenterCore.ApplicationSettings.MessageBearer; } }
    public override ISettingsSubView View { get { return myView; } }
    public bool PageIsDirty { get { return myPresenter.PageIsDirty; } }

    public bool AllowSevenBitGsmCharacterSet {
        get { return allowSevenBitGsmCharacterSet; }
        // Any assignment outside Start, even one with the current value, schedules the character
        // set to be written on the next save.
        internal set {
            if (!startingUp)
            {
                updateSmsCharacterSet = true;
            }
            allowSevenBitGsmCharacterSet = value;
        }
    }
    
    public bool AllowUnicodeCharacterSet {
        get { return allowUnicodeCharacterSet; }
        internal set
        {
            if (!startingUp)
            {
                updateSmsCharacterSet = true;
            }
            allowUnicodeCharacterSet = value;
        }
    }

    public bool AllowUserDefinedSMSCharacterSets {
        get { return myPresenter.PresenterCore.ApplicationSettings.AllowUserDefinedSMSCharacterSets; }
    }
    
    public override PresenterCore PresenterCore { get { return myPresenter.PresenterCore; } }

    public SettingsMessagesPresenter(SettingsPresenter presenter)
    {
      myPresenter = presenter;
    }
    /*************************************************************************/
    /// <summary>
    /// Starts a presenter.
    /// </summary>
    public override void Start()
    {
        int characterSet = 0;

        startingUp = true;

        if (myView == null)
        {
            myView = myPresenter.PresenterCore.ViewCore.SettingsMessagesView(this);
        }

        myView.Start();
        myMoveFromInbox = myPresenter.PresenterCore.UserSettings.MoveFromInbox;
        myPlaySound = myPresenter.PresenterCore.UserSettings.PlaySound;

        characterSet = myPresenter.PresenterCore.UserSettings.SmsCharacterSet;

        // A stored 0 means the user never chose a character set, so the application default mask
        // is used instead.
        if (characterSet == 0)
        {
            // User settings are not set, get default from application settings
            characterSet = myPresenter.PresenterCore.ApplicationSettings.SMSCharacterSet;
        }

        // Each flag tests its own bit; a mask holding only the UCS2 bit gives
        // AllowUnicodeCharacterSet true and AllowSevenBitGsmCharacterSet false.
        AllowSevenBitGsmCharacterSet = ((characterSet & (int)SmsCharacterSet.SevenBitGsmDefaultAlphabet) == (int)SmsCharacterSet.SevenBitGsmDefaultAlphabet);
        AllowUnicodeCharacterSet = ((characterSet & (int)SmsCharacterSet.Ucs2) == (int)SmsCharacterSet.Ucs2);
        myView.Synchronize();
        startingUp = false;
    }

    public override void AfterViewLoad()
    {
    }

    public override void Stop()
    {
      if (myView != null)
      {
        myView.Stop();
        myView = null;
      }
    }

    private void SaveSettings()
    {
      myPresenter.PresenterCore.UserSettings.MoveFromInbox = myMoveFromInbox;
      myPresenter.PresenterCore.UserSettings.PlaySound = myPlaySound;

      if (updateSmsCharacterSet)
      {
          UpdateSmsCharacterSet();
      }

      // MessageCenter don't have any settings, therefore let presenter read
      // check if user wants to move messages
      if (myMoveFromInbox)
      {
        myPresenter.PresenterCore.MessageCenter.MoveFromInbox();
      }
    }

    private void UpdateSmsCharacterSet()
    {
        // The mask is rebuilt from 0 using the two flags, so any other bits in the previously
        // stored value are dropped.
        int characterSet = 0;

        if (AllowSevenBitGsmCharacterSet)
        {
            characterSet |= (int)SmsCharacterSet.SevenBitGsmDefaultAlphabet;
        }
        if (AllowUnicodeCharacterSet)
        {
            characterSet |= (int)SmsCharacterSet.Ucs2;
        }

        myPresenter.PresenterCore.UserSettings.SmsCharacterSet = characterSet;
    }

    private bool IsSmsCharacterSetDefined()
    {
        bool isDefined = true;

        // Check that user has allowed at lest one character set
        if (!AllowSevenBitGsmCharacterSet && !AllowUnicodeCharacterSet)
        {
            MessageDisplay.ShowStatusMessage(Messages.SettingsMessages_Error_MustSetSmsCharacterSet, MessageDisplay.Severity.Warning);
            isDefined = false;
        }

        return isDefined;
    }



    public void SelectValidity(MessageValidityPeriod validity)
    {
        if (!startingUp)
        {
            myPresenter.PageIsDirty = true;
        }

        myView.Synchronize();
    }


    public void ClickCheckBoxSound(bool enabled)
    {
        if (!startingUp)
        {
            myPresenter.PageIsDirty = true;
        }

        myPlaySound = enabled;
        myView.Synchronize();
    }

    public void ClickCheckBoxMoveInbox(bool enabled)
    {
        if (!startingUp)
        {
            myPresenter.PageIsDirty = true;
        }

        myMoveFromInbox = enabled;
        myView.Synchronize();
    }

    public void ClickCheckBox7Bit(bool enabled)
    {

        if (!startingUp)
        {
            myPresenter.PageIsDirty = true;
        }
        AllowSevenBitGsmCharacterSet = enabled;
        myView.Synchronize();
    }

    public void ClickCheckBoxUnicode(bool enabled)
    {
        if (!startingUp)
        {
            myPresenter.PageIsDirty = true;
        }
        AllowUnicodeCharacterSet = enabled;
        myView.Synchronize();
    }
    
    public void ClickButtonHelp(object sender, string HelpPage)
    {
      myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
    }

    public void ClickButtonCancel()
    {
      myPresenter.PageIsDirty = false;
      myPresenter.Stop();
    }

    public void ClickButtonOk()
    {
        if (IsSmsCharacterSetDefined())
        {
            // The dirty flag is cleared only after the character-set check passes, so a rejected
            // Ok leaves the page marked as changed.
            myPresenter.PageIsDirty = false;
            SaveSettings();
            myPresenter.Stop();
        }
    }

    public void ClickButtonApply()
    {
        if (IsSmsCharacterSetDefined())
        {
            myPresenter.PageIsDirty = false;
            // Apply keeps the page open and resynchronizes the view with the saved values.
            SaveSettings();
            myView.Synchronize();
        }
    }
  }
}
