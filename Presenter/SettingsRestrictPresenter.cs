/*
 * Presents a settings page with no values of its own. Its view is made lazily by Start through the
 * parent's ViewCore and thrown away by Stop, so each Start after a Stop gets a new view. Its
 * buttons just reset the parent SettingsPresenter's dirty flag, and PageIsDirty reports that same
 * flag.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsRestrictPresenter : SettingsSubPresenter, ISettingsRestrictPresenter
    {
        /// <summary>
        /// Parent presenter, which holds the dirty flag shared by the settings pages and supplies
        /// PresenterCore.
        /// </summary>
        private SettingsPresenter myPresenter;
        private ISettingsRestrictView myView;

        #region "Properties"
        
        public override ISettingsSubView View
        {
            get { return myView; }
        }

        public bool PageIsDirty
        {
            get { return myPresenter.PageIsDirty; }
        }

        public override PresenterCore PresenterCore
        {
            get { return myPresenter.PresenterCore; }
        }

        #endregion

        public SettingsRestrictPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;
        }

        #region "Methods"

        public override void Start()
        {
            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsRestrictView(this);
            }

            myView.Start();
            myView.Synchronize();
        }

        public override void AfterViewLoad()
        {
        }

        /// <summary>
        /// Only valid after Start has created the view. Clearing it forces a fresh view on the next
        /// Start.
        /// </summary>
        public override void Stop()
        {
            myView.Stop();
            myView = null;
        }


        #endregion
       
        #region "Event Handlers"
        public void  ClickButtonHelp(object sender, string HelpPage)
        {
           myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }

        /// <summary>
        /// Cancel, like Ok and Apply, only resets the shared flag; there is nothing on this page to
        /// roll back or commit.
        /// </summary>
        public void ClickButtonCancel()
        {
            myPresenter.PageIsDirty = false;
        }

        public void ClickButtonOk()
        {            
            // never dirty
            myPresenter.PageIsDirty = false;      

        }

        public void ClickButtonApply()
        {
            // never dirty
            myPresenter.PageIsDirty = false;

        }

        #endregion
    }
}
