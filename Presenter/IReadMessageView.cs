/*
 * Read-message view: lifecycle, from/to label text, and delete confirmation returning
 * DialogResult.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IReadMessageView
	{
		void Start();
		void Stop();
		void Synchronize();

		void SetFromToLabelText(string newText);

		DialogResult PopupConfirmDeleteMessage();
	}
}
