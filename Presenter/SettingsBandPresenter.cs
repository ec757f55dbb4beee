/*
 * Presents a settings page that has nothing to save. Start creates the view on first use through
 * the shared ViewCore and then starts and synchronizes it. Stop discards the view, so the next
 * Start builds a fresh one. Every button only clears the parent SettingsPresenter's dirty flag,
 * which PageIsDirty reads back.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsBandPresenter : SettingsSubPresenter, ISettingsBandPresenter
    {
        /// <summary>
        /// Parent presenter; it owns the shared dirty flag and the PresenterCore this page uses.
        /// </summary>
        private SettingsPresenter myPresenter;
        private ISettingsBandView myView;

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

        public SettingsBandPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;
        }

        #region "Methods"

        public override void Start()
        {
            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsBandView(this);
            }

            myView.Start();
            myView.Synchronize();
        }

        public override void AfterViewLoad()
        {
        }

        /// <summary>
        /// Must follow Start, since it uses myView. Nulling the view makes the next Start create a
        /// new one.
        /// </summary>
        public override void Stop()
        {
            myView.Stop();
            myView = null;
        }


        #endregion

       

        #region "Event Handlers"
        public void ClickButtonHelp(object sender, string HelpPage)
        {
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }

        /// <summary>
        /// Cancel, Ok and Apply all just clear the shared flag, because this page keeps no values
        /// to discard or save.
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
