/*
 * Log window presenter contract. Each ClickCheckBox method takes the new checked state of one log
 * category, and a same-named bool property exposes that category's flag, for example
 * ClickCheckBoxCard with CardLog. Save, clear and close are the other commands.
 */
using Gardetix.TeldaLor.Pcsw.Card;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the LogPresenter class

	public interface ILogPresenter 
	{
		void	ClickButtonClose();
		void	ClickButtonSave(string fileName);
		void	ClickButtonClear();
		void	ClickCheckBoxError(bool flag);
		void	ClickCheckBoxWarning(bool flag);
		void	ClickCheckBoxView(bool flag);
		void	ClickCheckBoxPresenter(bool flag);
		void	ClickCheckBoxCard(bool flag);
		void	ClickCheckBoxDevice(bool flag);

		bool	ErrorLog{ get;}
		bool	WarningLog{ get;}
		bool	ViewLog{ get;}
		bool	PresenterLog{ get;}
		bool	CardLog{ get; }
		bool	DeviceLog{ get; }

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}
	}
}
