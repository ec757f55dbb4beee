namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using System.Text;
    using Card;

    /// <summary>
    /// IoctlPresenter presents output of AT commands sent/received and CMD IO debug data received, associated with
    /// GPRS operations.
    /// </summary>
    public class IoctlPresenter : IIoctlPresenter
    {
        private PresenterCore myCore;

        private IIoctlView myView;

        private bool myScroll;

        private StringBuilder buffer;

        /// <summary>
        /// Returns true if scroll box checked, false otherwise.
        /// </summary>
        /// <returns>True if 'scroll' box checked, False otherwise.</returns>
        public bool Scroll
        {
            get { return this.myScroll; }
        }

        /// <summary>
        /// Returns a reference to the Core.
        /// </summary>
        /// <value>A reference to the <b>PresenterCore</b> this presenter is using.</value>
        public PresenterCore PresenterCore
        {
            get { return this.myCore; }
        }

        internal IIoctlView View
        {
            get { return this.myView; }
        }

        /// <summary>
        /// Initializes this class.
        /// </summary>
        /// <param name="core">The Core this presenter will use.</param>
        public IoctlPresenter(PresenterCore core)
        {
            Log.Presenter("IoctlPresenter");
            this.myCore = core;
            this.myScroll = true;
        }

        /// <summary>
        /// Starts the IoctlDlg and subscribes to CmdIoData.
        /// </summary>
        public void Start()
        {
            if (this.myView == null)
            {
                this.myView = this.myCore.ViewCore.IoctlView(this);
                // Both the IO and OS streams feed the same handler, so their text is interleaved
                // in arrival order.
                this.myCore.CardCore.CmdIoData.Subscribe(this.OnCmdIoReceived);
                this.myCore.CardCore.CmdOsData.Subscribe(this.OnCmdIoReceived);
            }

            this.myView.Start();
            this.myView.Synchronize();
        }

        /// <summary>
        /// Called when card reports CMD IO/OS data.
        /// </summary>
        /// <param name="sender">GprsCore.</param>
        /// <param name="e">Unused event arguments.</param>
        private void OnCmdIoReceived(object sender, CardTextEventArgs e)
        {
            Utilities.CultureOverride();
            if (e != null)
            {
                // Text arriving with no view open is dropped, not buffered.
                if (this.myView != null)
                {
                    if (e.Text != null)
                    {
                        Log.Presenter("Ioctl OnCmdIoReceived");
                        // While scrolling is off, text collects in the buffer; on the next text
                        // with scrolling on, the backlog is written first, then the new text,
                        // keeping order.
                        if (this.myScroll)
                        {
                            if (this.buffer == null)
                            {
                                this.myView.AppendTxtOutput(e.Text);
                            }
                            else
                            {
                                this.myView.AppendTxtOutput(this.buffer.ToString());
                                this.buffer = null;
                                this.myView.AppendTxtOutput(e.Text);
                            }
                        }
                        else
                        {
                            if (this.buffer == null)
                            {
                                this.buffer = new StringBuilder();
                            }

                            this.buffer.Append(e.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when close button is clicked.
        /// </summary>
        public void ClickButtonClose()
        {
            // Unsubscribes and clears the view, so a later Start creates a view and subscribes
            // again.
            this.myCore.CardCore.CmdIoData.Unsubscribe(this.OnCmdIoReceived);
            this.myCore.CardCore.CmdOsData.Unsubscribe(this.OnCmdIoReceived);
            this.myView = null;
        }

        /// <summary>
        /// Called when clear button is clicked.
        /// </summary>
        public void ClickButtonClear()
        {
            // Clears only the shown text; any text held back while scrolling is off stays in the
            // buffer.
            this.myView.SetTxtOutput(string.Empty);
        }

        /// <summary>
        /// Called when scroll checkbox checked/unchecked.
        /// </summary>
        /// <param name="flag">State of checkbox.</param>
        public void ClickCheckBoxScroll(bool flag)
        {
            this.myScroll = flag;
            this.myView.Synchronize();
        }
    }
}
