using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the IoctlPresenter class.
	
	public interface IIoctlPresenter
	{
		
		/// <summary>
		/// Commands from the ioctl trace window.
		/// </summary>
		void ClickButtonClose();
		void ClickButtonClear();
		/// <summary>
		/// The flag is the new check box state; Scroll reads it back for the view.
		/// </summary>
		void ClickCheckBoxScroll(bool flag);

		bool Scroll{get;}


		// implement public get property of PresenterCore object
		PresenterCore PresenterCore 	{get;}	
	}
}
