/*
 * Runs a terminal for AT commands sent to the card. Start builds the view once and subscribes to
 * the card's AT-data and communicating events, and ClickButtonClose undoes both subscriptions and
 * drops the view. Text set through SetTextCommand is sent by the Send button or Enter. Incoming AT
 * text is appended while ShowAll is on; otherwise OnCmdResponse replaces the whole output with
 * each response. mySendEnabled follows the card's communicating state and is cleared while a
 * command is outstanding.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
  public class TerminalPresenter : ITerminalPresenter
  {
    private PresenterCore myCore;
    private ITerminalView myView;
    private string myCmdText;
    private bool myShowAll;
    private bool mySendEnabled;
    
    /// <summary>
    /// Property to determine the mode of the terminal emulator.
    /// </summary>
    /// <remarks>When in ShowAll mode the emulator shows all text from both
    /// the user and the phone. When not in ShowAll mode the emulator
    /// only shows text from the latest response. When the user sends a
    /// AT-command, the command is first cleared and when the response
    /// arrives only the response is shown.</remarks>
    public bool ShowAll
    {
      get
      {
        return myShowAll;
      }
    }
    
    public bool SendEnabled
    {
      get
      {
        // Send needs three things at once: the card is communicating, no command is awaiting its
        // response, and the command text is non-empty. For example, communicating with empty text
        // gives false.
        return mySendEnabled && !string.IsNullOrEmpty(myCmdText);
      }
    }
    
    public PresenterCore PresenterCore
    {
      get
      {
        return myCore;
      }
    }
    
    internal TerminalPresenter(PresenterCore core)
    {
      Log.Presenter("TerminalPresenter constructor");
      myCore = core;
      myShowAll = true;
    }
    
    public void Start()
    {   	
      // The null check keeps subscriptions from doubling on repeated Start calls, while a Start
      // after ClickButtonClose creates a new view and subscribes again.
      if (myView == null)
      {
        myView = myCore.ViewCore.TerminalView(this);
        myCore.CardCore.CmdAtData.Subscribe(this.OnCmdAtReceived);
        myCore.CardCore.Startup.Communicating.Subscribe(
            OnCardCommunicating);
      }
      
      // Common
      mySendEnabled = myCore.CardCore.Startup.Communicating.IsCommunicating;
      myView.Start();
      myView.Synchronize();
    }
    
    public void SetTextCommand(string text)
    {
      myCmdText = text;
      myView.Synchronize();
    }
    
    private void SendCommand()
    {
      Log.Presenter("Terminal SendCommand: " + myCmdText);
      // Clearing the flag before sending blocks Enter from sending again until OnCmdResponse
      // resets it from the communicating state.
      mySendEnabled = false;
      myView.Synchronize();
      myCore.CardCore.SendATCmd(myCmdText, 30000, OnCmdResponse);
      ClearCommandText();
    }
    
    private void ClearCommandText()
    {
      // Only the view's text box is emptied here; myCmdText keeps the last command.
      myView.AddStringToCommandTextBox(string.Empty);
    }
    
    public void ClickCheckBoxShowAll(bool flag)
    {
      Log.Presenter("Terminal ClickCheckBoxShowAll " + flag);
      myShowAll = flag;
      myView.Synchronize();
    }
    
    public void ClickButtonClose()
    {
      Log.Presenter("Terminal ClickButtonClose");
      myCore.CardCore.CmdAtData.Unsubscribe(this.OnCmdAtReceived);
      myCore.CardCore.Startup.Communicating.Unsubscribe(
          this.OnCardCommunicating);
      myView = null;
    }
    
    private void OnCardCommunicating(object sender, EventArgs e)
    {
      Log.Presenter("Terminal OnCardCommunicating");
      Utilities.CultureOverride();
      mySendEnabled = myCore.CardCore.Startup.Communicating.IsCommunicating;
      myView.Synchronize();
    }
    
    private void OnCmdAtReceived(object sender, CardTextEventArgs e)
    {
      Utilities.CultureOverride();
      // Output is appended here only in ShowAll mode; otherwise incoming text is ignored and
      // OnCmdResponse sets the output.
      if (e != null && myShowAll && myView != null && e.Text != null)
      {
        myView.AppendTxtOutput(e.Text);
      }
    }
    
    private void OnCmdResponse(object sender, CardTextEventArgs e)
    {
      Log.Presenter("Terminal OnCmdResponse");
      Utilities.CultureOverride();
      if (e != null)
      {
        mySendEnabled = myCore.CardCore.Startup.Communicating.IsCommunicating;
        // Outside ShowAll the response replaces all earlier output, and an empty response leaves
        // the previous text in place.
        if (!(myShowAll) && myView != null && !string.IsNullOrEmpty(e.Text))
        {
          Log.Presenter("Term OnCmdResponse: " + e.Text);
          myView.SetTxtOutput(e.Text);
        }
        if (myView != null)
        {
          myView.Synchronize();
        }
      }
    }
    
    public bool PressKey(char key)
    {
      if (key == '\r')
      {
        Log.Presenter("Terminal User Pressed Enter");
        // As the Send button, which is disabled while SendEnabled is false.
        if (SendEnabled)
        {
          SendCommand();
        }
        // Enter always counts as handled, even when SendEnabled blocked the send; any other key
        // returns false.
        return true;
      }
      else
      {
        return false;
      }
    }
    
    public void ClickButtonSend()
    {
      Log.Presenter("Terminal ClickButtonSend");
      SendCommand();
    }
    
    public void ClickButtonClear()
    {
      Log.Presenter("Terminal ClickButtonClear");
      myView.SetTxtOutput("");
    }
    
    internal ITerminalView View
    {
      get
      {
        return myView;
      }
    }
    
    internal string CmdText
    {
      get
      {
        return myCmdText;
      }
    }
  }
}
