/*
 * Settings page for three launch buttons, each with an auto-launch flag, an executable path, an
 * icon path and arguments. Start copies these from UserSettings, turning the stored markers for
 * the default web browser and e-mail client into their localized display strings, and SaveSettings
 * turns them back. Each edit from the view updates the field of the button whose radio flag is set
 * and marks the parent page dirty. The changingButtons flag stops that dirty marking while the
 * view is being filled. Ok and Apply validate all three buttons before saving; Cancel discards the
 * edits held in the fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;



namespace Gardetix.TeldaLor.Pcsw.Presenter
{
  /*************************************************************************/
  /// <summary>
  /// Settings presenter.
  /// </summary>
  public class SettingsLaunchPresenter : SettingsSubPresenter, ISettingsLaunchPresenter
  {
    /// <summary>
    /// Parent settings presenter that owns the dirty flag, the shared core and the Stop of the
    /// whole settings dialog.
    /// </summary>
    private SettingsPresenter myPresenter;
    private ISettingsLaunchView myView;

    private bool myAutoLaunchBtn1 = false;
    private bool myAutoLaunchBtn2 = false;
    private bool myAutoLaunchBtn3 = false;

    private string myExecutableBtn1 = string.Empty;
    private string myExecutableBtn2 = string.Empty;
    private string myExecutableBtn3 = string.Empty;

    private string myIconBtn1 = string.Empty;
    private string myIconBtn2 = string.Empty;
    private string myIconBtn3 = string.Empty;

    private string myArgsBtn1 = string.Empty;
    private string myArgsBtn2 = string.Empty;
    private string myArgsBtn3 = string.Empty;

	  /// <summary>
	  /// True while Start or a radio-button change is pushing values into the view, so edit
	  /// handlers called during that time do not mark the page dirty.
	  /// </summary>
	  private bool changingButtons;

	  public bool AutoLaunchBtn1 { get { return myAutoLaunchBtn1; } }
    public bool AutoLaunchBtn2 { get { return myAutoLaunchBtn2; } }
    public bool AutoLaunchBtn3 { get { return myAutoLaunchBtn3; } }

    public string ExecutableBtn1 { get { return myExecutableBtn1; } }
    public string ExecutableBtn2 { get { return myExecutableBtn2; } }
    public string ExecutableBtn3 { get { return myExecutableBtn3; } }

    public string IconBtn1 { get { return myIconBtn1; } }
    public string IconBtn2 { get { return myIconBtn2; } }
    public string IconBtn3 { get { return myIconBtn3; } }

    public string ArgsBtn1 { get { return myArgsBtn1; } }
    public string ArgsBtn2 { get { return myArgsBtn2; } }
    public string ArgsBtn3 { get { return myArgsBtn3; } }

    public override ISettingsSubView View { get { return myView; } }
    public bool PageIsDirty { get { return myPresenter.PageIsDirty; } }

    public override PresenterCore PresenterCore { get { return myPresenter.PresenterCore; } }


    public SettingsLaunchPresenter(SettingsPresenter presenter)
    {
      myPresenter = presenter;
    }
    /*************************************************************************/
    /// <summary>
    /// Starts a presenter.
    /// </summary>
    public override void Start()
    {
		// Raised before the view is created and started, so any edit callbacks fired while the
		// view loads are not treated as user changes.
		changingButtons = true;
	
      if (myView == null)
      {
        myView = myPresenter.PresenterCore.ViewCore.SettingsLaunchView(this);
      }

      // The view starts before the fields are loaded; the Synchronize call below then pushes the
      // loaded values into it.
      myView.Start();
      // Get properties from UserSettings and place them in presenter properties
      myAutoLaunchBtn1 = myPresenter.PresenterCore.UserSettings.AutoLaunchBtn1;
      myAutoLaunchBtn2 = myPresenter.PresenterCore.UserSettings.AutoLaunchBtn2;
      myAutoLaunchBtn3 = myPresenter.PresenterCore.UserSettings.AutoLaunchBtn3;

      // A stored "<Default Web Browser>" is shown as MiscStrings.DefaultWebBrowser; any real path
      // passes through unchanged.
      myExecutableBtn1 = ToDisplayExecutable(myPresenter.PresenterCore.UserSettings.ExecutableBtn1);
      myExecutableBtn2 = ToDisplayExecutable(myPresenter.PresenterCore.UserSettings.ExecutableBtn2);
      myExecutableBtn3 = ToDisplayExecutable(myPresenter.PresenterCore.UserSettings.ExecutableBtn3);

      myIconBtn1 = myPresenter.PresenterCore.UserSettings.IconBtn1;
      myIconBtn2 = myPresenter.PresenterCore.UserSettings.IconBtn2;
      myIconBtn3 = myPresenter.PresenterCore.UserSettings.IconBtn3;

      myArgsBtn1 = myPresenter.PresenterCore.UserSettings.ArgsBtn1;
      myArgsBtn2 = myPresenter.PresenterCore.UserSettings.ArgsBtn2;
      myArgsBtn3 = myPresenter.PresenterCore.UserSettings.ArgsBtn3;

      myView.Synchronize();
	
	    changingButtons = false;
	
    }

    public override void AfterViewLoad()
    {
    }

    /// <summary>
    /// Maps the stored default-program markers back to their display strings.
    /// </summary>
    private static string ToDisplayExecutable(string stored)
    {
      // Only an exact, case-sensitive match is translated; every other value, null included, is
      // returned as it is.
      if (stored == "<Default Web Browser>")
      {
        return MiscStrings.DefaultWebBrowser;
      }
      if (stored == "<Default EMail Client>")
      {
        return MiscStrings.DefaultEMailClient;
      }
      return stored;
    }

    public override void Stop()
    {
      // Requires a started view; afterwards the view is null and the next Start builds a new one.
      myView.Stop();
      myView = null;
    }

    private void SaveSettings()
    {
      myPresenter.PresenterCore.UserSettings.AutoLaunchBtn1 = myAutoLaunchBtn1;
      myPresenter.PresenterCore.UserSettings.AutoLaunchBtn2 = myAutoLaunchBtn2;
      myPresenter.PresenterCore.UserSettings.AutoLaunchBtn3 = myAutoLaunchBtn3;

      // This reverses ToDisplayExecutable by comparing with the localized display strings, so the
      // stored value stays the language-independent marker.
      if (myExecutableBtn1 == MiscStrings.DefaultWebBrowser)
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn1 = "<Default Web Browser>";
      }
      else if (myExecutableBtn1 == MiscStrings.DefaultEMailClient)
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn1 = "<Default EMail Client>";
      }
      else
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn1 = myExecutableBtn1;
      }

      if (myExecutableBtn2 == MiscStrings.DefaultWebBrowser)
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn2 = "<Default Web Browser>";
      }
      else if (myExecutableBtn2 == MiscStrings.DefaultEMailClient)
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn2 = "<Default EMail Client>";
      }
      else
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn2 = myExecutableBtn2;
      }

      if (myExecutableBtn3 == MiscStrings.DefaultWebBrowser)
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn3 = "<Default Web Browser>";
      }
      else if (myExecutableBtn3 == MiscStrings.DefaultEMailClient)
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn3 = "<Default EMail Client>";
      }
      else
      {
        myPresenter.PresenterCore.UserSettings.ExecutableBtn3 = myExecutableBtn3;
      }


      myPresenter.PresenterCore.UserSettings.IconBtn1 = myIconBtn1;
      myPresenter.PresenterCore.UserSettings.IconBtn2 = myIconBtn2;
      myPresenter.PresenterCore.UserSettings.IconBtn3 = myIconBtn3;

      myPresenter.PresenterCore.UserSettings.ArgsBtn1 = myArgsBtn1;
      myPresenter.PresenterCore.UserSettings.ArgsBtn2 = myArgsBtn2;
      myPresenter.PresenterCore.UserSettings.ArgsBtn3 = myArgsBtn3;

      // After the settings are written, the parent is flagged for redraw and the main root
      // notifies its subscribers.
      myPresenter.blnRedraw = true;
      myPresenter.PresenterCore.MainRoot.NotifySubscribers();

      myView.Synchronize();
    }


    public void ClickButtonHelp(object sender, string HelpPage)
    {
      myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
    }

    public void ClickButtonBrowse(string filename, bool radio1, bool radio2, bool radio3)
    {
	  // Dirty marking is skipped only while changingButtons is set; the edit itself is applied
	  // either way.
	  if (!changingButtons)
      {
        myPresenter.PageIsDirty = true;
      }
      // Only the first true radio flag, checked in the order 1, 2, 3, receives the file name; if
      // none is true, no field changes but the view is still synchronized.
      if (radio1)
      {
        myExecutableBtn1 = filename;
      }

      else if (radio2)
      {
        myExecutableBtn2 = filename;
      }

      else if (radio3)
      {
        myExecutableBtn3 = filename;
      }
      myView.Synchronize();
    }

    public void ClickButtonIconBrowse(string filename, bool radio1, bool radio2, bool radio3)
    {
	  if (!changingButtons)
      {
        myPresenter.PageIsDirty = true;
      }
      if (radio1)
      {
        myIconBtn1 = filename;
      }
      else if (radio2)
      {
        myIconBtn2 = filename;
      }

      else if (radio3)
      {
        myIconBtn3 = filename;
      }
      myView.Synchronize();
    }

    public void ClickCheckBoxLaunch(bool enabled, bool radio1, bool radio2, bool radio3)
    {
		if (!changingButtons)
        {
          myPresenter.PageIsDirty = true;
        }
      if (radio1)
      {
        myAutoLaunchBtn1 = enabled;
      }
      else if (radio2)
      {
        myAutoLaunchBtn2 = enabled;
      }

      else if (radio3)
      {
        myAutoLaunchBtn3 = enabled;
      }
      myView.Synchronize();
    }

    public void ChangedTextBoxArguments(string arguments, bool radio1, bool radio2, bool radio3)
    {
	  if (!changingButtons)
      {
        myPresenter.PageIsDirty = true;
      }
      if (radio1)
      {
        myArgsBtn1 = arguments;
      }
      else if (radio2)
      {
        myArgsBtn2 = arguments;
      }

      else if (radio3)
      {
        myArgsBtn3 = arguments;
      }
      myView.Synchronize();
    }

	public void CheckedChangedRadioButton1()
	{
      //Guard setting values
      changingButtons = true;
      // Synchronizing under the guard lets the view refill its controls for the newly selected
      // button without those updates counting as user edits.
      myView.Synchronize();
      changingButtons = false;
	}
	public void CheckedChangedRadioButton2()
	{
      //Guard setting values
      changingButtons = true;
      myView.Synchronize();
      changingButtons = false;
	}
	public void CheckedChangedRadioButton3()
	{
      //Guard setting values
      changingButtons = true;
      myView.Synchronize();
      changingButtons = false;
	}

    public void ClickButtonCancel()
    {
      // UserSettings are left untouched because SaveSettings is not called, so the next Start
      // reloads the stored values.
      myPresenter.PageIsDirty = false;
      myPresenter.Stop();
    }

    /// <summary>
    /// Checks each button in order and stops at the first problem, showing one message that ends
    /// with the button number or names the missing file.
    /// </summary>
    private bool ValidateSettings()
    {

      // A button with no executable is accepted only if its arguments and icon are blank and
      // auto-launch is off; for example, button 2 with an empty path and arguments "-x" shows the
      // message ending in "2" and returns false without checking button 3.
      if (myExecutableBtn1.Trim() == "")
      {
        if (myArgsBtn1.Trim() != "" || myIconBtn1.Trim() != "" || myAutoLaunchBtn1)
        {
			     MessageDisplay.ShowStatusMessage(Messages.SettingsLaunch_Message_SelectExecutableForButton + "1", MiscStrings.ApplicationName, MessageDisplay.Severity.Information);
          return false;
        }
      }
      else
      {
        // The two localized default-program strings are accepted without a file check; any other
        // text must name an existing file after trimming.
        if (myExecutableBtn1.Trim() != MiscStrings.DefaultEMailClient && myExecutableBtn1.Trim() != MiscStrings.DefaultWebBrowser &&
          !File.Exists(myExecutableBtn1.Trim()))
        {
          MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsLaunch_Error_File_Nonexistent, myExecutableBtn1.Trim()), MiscStrings.ApplicationName, MessageDisplay.Severity.Information);
          return false;
        }
      }

      if (myExecutableBtn2.Trim() == "")
      {
        if (myArgsBtn2.Trim() != "" || myIconBtn2.Trim() != "" || myAutoLaunchBtn2)
        {
          MessageDisplay.ShowStatusMessage(Messages.SettingsLaunch_Message_SelectExecutableForButton + "2", MiscStrings.ApplicationName, MessageDisplay.Severity.Information);
          return false;
        }
      }
      else
      {
        if (myExecutableBtn2.Trim() != MiscStrings.DefaultEMailClient && myExecutableBtn2.Trim() != MiscStrings.DefaultWebBrowser && !File.Exists(myExecutableBtn2.Trim()))
        {
          MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsLaunch_Error_File_Nonexistent, myExecutableBtn2.Trim()), MiscStrings.ApplicationName, MessageDisplay.Severity.Information);
          return false;
        }
      }

      if (myExecutableBtn3.Trim() == "")
      {
        if (myArgsBtn3.Trim() != "" || myIconBtn3.Trim() != "" || myAutoLaunchBtn3)
        {
          MessageDisplay.ShowStatusMessage(Messages.SettingsLaunch_Message_SelectExecutableForButton + "3", MiscStrings.ApplicationName, MessageDisplay.Severity.Information);
          return false;
        }
      }
      else
      {
        if (myExecutableBtn3.Trim() != MiscStrings.DefaultEMailClient && myExecutableBtn3.Trim() != MiscStrings.DefaultWebBrowser && !File.Exists(myExecutableBtn3.Trim()))
        {
          MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsLaunch_Error_File_Nonexistent, myExecutableBtn3.Trim()), MiscStrings.ApplicationName, MessageDisplay.Severity.Information);
          return false;
        }
      }

      return true;
    }

    public void ClickButtonOk()
    {
      myPresenter.PageIsDirty = false;
      if (ValidateSettings())
      {
        SaveSettings();
        // Ok saves and then closes the whole settings dialog through the parent; Apply saves and
        // leaves the page open.
        myPresenter.Stop();
      }
    }

    public void ClickButtonApply()
    {
      myPresenter.PageIsDirty = false;
      if (ValidateSettings())
      {
        SaveSettings();
      }
    }
  }
}
