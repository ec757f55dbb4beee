/*
 * Message settings presenter: read-only bool options plus commands for validity, sound, inbox
 * moving, 7-bit and Unicode. CellBroadCast, MessageBearer and user-defined character sets have no
 * command here, and SelectValidity takes a MessageValidityPeriod while MessageValidity is a bool.
 */
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface ISettingsMessagesPresenter :ISettingsSubPresenter
	{
		bool MoveFromInbox{get;}
		bool CellBroadCast{ get;}
		bool MessageValidity{get;}
		bool MessageBearer{get;}
		bool PlaySound{get;}
		bool AllowSevenBitGsmCharacterSet{get;}
		bool AllowUnicodeCharacterSet{get;}
		bool AllowUserDefinedSMSCharacterSets{get;}

		void SelectValidity(MessageValidityPeriod validity);
		void ClickCheckBoxSound(bool enabled);
		void ClickCheckBoxMoveInbox(bool enabled);
		void ClickCheckBox7Bit(bool enabled);
		void ClickCheckBoxUnicode(bool enabled);
	}
}
