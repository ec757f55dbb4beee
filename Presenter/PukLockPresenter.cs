/*
 * Drives a dialog that takes a PUK and a new PIN and passes them to Hardware.UnlockPuk. Start
 * creates the view once, subscribes to the retry-data and identity events, refreshes myNumRetries
 * and shows the view. Retry events update the count and resynchronize an open view, and an
 * identity change closes it. ClickEnterButton validates the entry and reports the first failed
 * rule to the view. FormClosing clears myView, so the next Start builds a fresh view.
 */
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class PukLockPresenter : IPukLockPresenter
    {
        private IPukLockView myView = null;
        private PresenterCore myCore;
        private int myNumRetries;
 
        public int NumRetries
        {
            get { return myNumRetries; }
        }

        public PresenterCore MyCore
        {
            get { return myCore; }
            set { myCore = value; }
        }

        public IPukLockView View
        {
            get { return myView; }
        }

        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }

        internal PukLockPresenter(PresenterCore core)
        {
            myCore = core;
        }

        public void Start()
        {
            if (myView == null)
            {
                myView = myCore.ViewCore.NewPukLockView(this);
                Log.Presenter("New PukLockView ");
                // Subscriptions are made only alongside view creation, so they are added again
                // whenever FormClosing has cleared myView before the next Start.
                myCore.CardCore.Hardware.LockRetryData.Subscribe(OnEpinEvent);
                myCore.CardCore.Startup.Identity.Subscribe(OnCardChange);
            }
            myNumRetries = myCore.CardCore.Hardware.LockRetryData.Unbl_chv1; 

            Log.Presenter("Starting PukLockView ");
            myView.Start();
        }

        /// <summary>
        /// fires when the PIN alarm event changes
        /// </summary>
        private void OnEpinEvent(object sender, System.EventArgs e)
        {
            myNumRetries = myCore.CardCore.Hardware.LockRetryData.Unbl_chv1;
            // This handler stays subscribed after FormClosing sets myView to null.
            if (myView != null)
            {
                myView.Synchronize();
            }
        }

        public void OnCardChange(object sender, System.EventArgs e)
        {
            if (myView != null)
            {
                myView.Stop();
            }

        }

        public void ClickEnterButton(string puk, string pin1, string pin2)
        {
            // Checks run in order and stop at the first failure: a 7-character PUK gives
            // PukLengthError even if the PINs also differ; then each PIN must be 4 to 8
            // characters, and then the two must match.
            if (puk.Length != 8)
            {
                myView.ShowEntryError(PukLockEntryErrors.PukLengthError);
                return;
            }
            if (pin1.Length < 4 || pin2.Length < 4 || pin1.Length > 8 || pin2.Length > 8)
            {
                myView.ShowEntryError(PukLockEntryErrors.PinLengthError);
                return;
            }
            if (pin1 != pin2)
            {
                myView.ShowEntryError(PukLockEntryErrors.Pin12Mismatch);
                return;
            }
            // The view is stopped before UnlockPuk runs.
            myView.Stop();
            myCore.CardCore.Hardware.UnlockPuk(puk, pin1);
        }

        public void FormClosing()
        {
            myView = null;
            Log.Presenter("Closing PukLockView");
        }
    }
}
