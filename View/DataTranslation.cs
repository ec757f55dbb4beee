/*
 * Turns enum values from the card and presenter layers into display strings for the Windows
 * client, using eleven private static dictionaries, one per enum. Each public lookup method checks
 * whether its dictionary is still null, calls its private build method on that first call, and
 * then reads the entry. No build method is called anywhere else, and nothing sets a dictionary
 * back to null. The strings are read from resource classes in the card and view layers when a
 * table is built, and the stored values are reused afterwards. Two lookups return an empty string
 * for unmapped values; the other nine let the dictionary indexer throw KeyNotFoundException.
 */
namespace Gardetix.TeldaLor.Pcsw.View {
	using System;
	using System.Collections.Generic;
	using Gardetix.TeldaLor.Pcsw.Card.Resources;
	using Gardetix.TeldaLor.Pcsw.Presenter;

	/// <summary>
	/// Provides mappings within the Presenter and Card layer to exposed text and error values.
	/// This seems more prudent than producing a resource file specifically for this client (Windows).
	/// </summary>
	public static class DataTranslation {
		#region Dictionaries
		/// <summary>
		/// Holds connection-state text once ConnectionStateText has built it; until then it is
		/// null, and that null is what the lookup checks to decide whether to build. Unlike most of
		/// these tables, a state missing from it yields an empty string rather than an exception.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.ConnectionState, string> connectionTextDictionary;
		/// <summary>
		/// Filled by SimLockText on its first call; a lock type with no entry makes that lookup
		/// throw KeyNotFoundException.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.LockType, string> lockTextDictionary;
		/// <summary>
		/// Filled by PhonebookStateDescription on its first call; any state it lacks makes that
		/// lookup throw.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState, string> phonebookStateDictionary;
		/// <summary>
		/// Only two phonebook types get entries, so PhonebookTypeDescription throws for any other
		/// value.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.PhonebookType, string> phonebookTypeDictionary;
		/// <summary>
		/// The largest table, filled by PhonebookViewControlText; several keys here share the same
		/// string value, which a dictionary allows as long as the keys differ.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText, string> phonebookControlTextDictionary;
		/// <summary>
		/// Keyed by an enum from the presenter layer rather than the card layer; filled by
		/// PukEntryErrorDescription, which throws for an unmapped error.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors, string> pukEntryErrorDictionary;
		/// <summary>
		/// Also keyed by a presenter enum; MiscMessage fills it on first use and throws for a value
		/// with no entry.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Presenter.MiscMessages, string> miscMessageDictionary;
		/// <summary>
		/// Maps modem error codes to long-form text; filled by CmeeVerboseText, which throws for a
		/// code with no entry.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes, string> cmeeErrorVerboseDictionary;
		/// <summary>
		/// Filled by GPSModeText on first use; five modes have entries.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.GPSMode, string> gpsModeTextDictionary;
		/// <summary>
		/// Filled by GPSStatusText on first use; three statuses have entries.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.GPSStatus, string> gpsStatusTextDictionary;
		/// <summary>
		/// Filled by SMCauseText, which falls back to an empty string for any cause it does not
		/// find, so this table never causes an exception on lookup.
		/// </summary>
		private static Dictionary<Gardetix.TeldaLor.Pcsw.Card.SMCauses, string> smCauseTextDictionary;
		#endregion

		#region Dictionary Build Methods
		/// <summary>
		/// BuildCmeeErrorVerboseDictionary
		/// </summary>
		private static void BuildCmeeErrorVerboseDictionary() {
			// Codes are keyed by enum member, not by number. Any member left out here makes
			// CmeeVerboseText throw rather than return a default. Dictionary.Add throws
			// ArgumentException if a key is already present, so a second entry for one code would
			// make the first CmeeVerboseText call throw instead of returning text; each code must
			// appear once.
			cmeeErrorVerboseDictionary = new Dictionary<Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes, string>();
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee0, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PhoneFailure);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee1, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NoConnectionToPhone);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee3, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_OperationNotAllowed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee4, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_OperationNotSupported);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee5, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PhSimPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee6, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PhFsimPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee7, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PhFsimPukRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee10, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SIMNotInserted);
			// Codes 10 to 18 run without gaps here, covering SIM insertion, SIM PIN and PUK, and
			// the PIN2 and PUK2 cases.
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee11, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee12, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimPukRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee13, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimFailure);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee14, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimBusy);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee15, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimWrong);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee16, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_IncorrectPassword);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee17, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimPin2Required);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee18, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimPuk2Required);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee20, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_MemoryOrListFull);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee21, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_InvalidIndexWithinList);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee22, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ItemNotAvailableOrListEmpty);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee23, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_MemoryFailure);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee24, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_TextStringOrParameterTooLong);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee25, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_InvalidCharactersInTextString);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee26, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_DialStringTooLong);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee27, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_InvalidCharactersInDialString);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee30, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NoNetworkService);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee31, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NetworkTimeout);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee32, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NetworkNotAllowedEmergencyCallsOnly);
			// The personalization entries come in PIN then PUK pairs on consecutive codes, 40 and
			// 41 through 46 and 47, each pair naming the same lock kind.
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee40, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NetworkPersonalizationPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee41, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NetworkPersonalizationPukRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee42, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NetworkSubsetPersonalizationPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee43, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NetworkSubsetPersonalizationPukRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee44, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ServiceProviderPersonalizationPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee45, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ServiceProviderPersonalizationPukRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee46, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_CorporatePersonalizationPinRequired);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee47, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_CorporatePersonalizationPukRequired);
			// Cmee100 has its own entry for the unknown-error text. A code missing from this table
			// does not fall back to it, because the lookup uses the indexer.
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee100, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_Unknown);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee103, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_IllegalMS);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee106, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_IllegalME);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee107, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_GprsServicesNotAllowed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee111, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PlmnNotAllowed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee112, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_LocationAreaNotAllowed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee113, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_RoamingNotAllowedInThisLocationArea);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee132, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ServiceOptionNotSupported);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee133, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_RequestedServiceOptionNotSubscribed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee134, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ServiceOptionTemporarilyOutOfOrder);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee149, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PdpAuthenticationFailure);
			// Cmee149 is added before Cmee148. The order of Add calls has no effect on lookup by
			// key, and nothing in this class enumerates the table.
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee148, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_UnspecifiedGprsError);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee150, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_InvalidMobileClass);
			// Codes 257 to 271 and 300 to 306 form two unbroken runs of entries. Nothing between
			// 271 and 300 is mapped.
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee257, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SyntaxError);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee258, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_InvalidParameter);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee259, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_LengthError);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee260, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimAuthenticationFailure);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee261, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SimFileError);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee262, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_GdfsError);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee263, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ServiceUnavailable);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee264, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PhonebookNotReady);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee265, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_PhonebookNotSupported);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee266, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_CommandLineTooLong);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee267, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ParameterOutOfRange);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee268, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_BandNotAllowed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee269, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_SupplementaryServiceFailure);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee270, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_CommandAborted);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee271, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ActionAlreadyInProgress);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee300, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_LinkOrConnectionNotAvailable);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee301, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NoMoreLinksOrConinectionsAllowed);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee302, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_NoMoreMultiplexChannelsAvailable);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee303, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_InvalidParameterOrOutOfRange);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee304, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ApplicationNotRespondingAborted);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee305, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_LinkNotIntendedToBeTowardsAPP);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.Cmee306, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_DeviceAlreadyExists);
			// RasError and ConnectionFailed are named members of the same enum rather than
			// numbered codes. Their entries let CmeeVerboseText answer for them through the same
			// indexer instead of throwing.
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.RasError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_RasError);
			cmeeErrorVerboseDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.CmeeErrorCodes.ConnectionFailed, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Cmee_ConnectionFailed);
		}

		/// <summary>
		/// BuildSMCauseTextDictionary
		/// </summary>
		private static void BuildSMCauseTextDictionary() {
			// Only Unknown is mapped here, and it maps to an empty string. Every other cause reaches
			// the empty-string fallback in SMCauseText, so the result is the same text either way.
			smCauseTextDictionary = new Dictionary<Gardetix.TeldaLor.Pcsw.Card.SMCauses, string>();
			smCauseTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.SMCauses.Unknown, string.Empty);

		}

		/// <summary>
		/// BuildPukEntryErrorDictionary
		/// </summary>
		private static void BuildPukEntryErrorDictionary() {
			// Nine entries, one per error named below. PukEntryErrorDescription uses the indexer,
			// so any PukLockEntryErrors value without an entry here makes that lookup throw
			// KeyNotFoundException.
			pukEntryErrorDictionary = new Dictionary<Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors, string>();
			pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PukLengthError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PukLength);
			pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PinLengthError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PinLength);
			pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.Pin12Mismatch, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_SimPinConfirmPinMismatch);
            pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PukDisableImminent, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PukDisableImminent);
            pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.UnknownError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_Unknown);
            pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PinIncorrect, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PinIncorrect);
            pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PhoneLockCodeLengthError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PhoneLockCodeLength);
            pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PhoneLockCode12Mismatch, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PhoneLockCode12Mismatch);
            pukEntryErrorDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.PukLockEntryErrors.PhoneLockCodeIncorrect, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Puk_Error_PhoneLockCodeIncorrect);
		}

		/// <summary>
		/// BuildMiscMessageDictionary
		/// </summary>
		private static void BuildMiscMessageDictionary() {
			// Only two entries. The application name is read from MiscStrings while the exit
			// prompt is read from Messages, so one lookup draws on two different resource classes.
			miscMessageDictionary = new Dictionary<Gardetix.TeldaLor.Pcsw.Presenter.MiscMessages, string>();
			miscMessageDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.MiscMessages.ApplicationName, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.ApplicationName);
			miscMessageDictionary.Add(Gardetix.TeldaLor.Pcsw.Presenter.MiscMessages.ConfirmExitText, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_ConfirmExit);
		}

		/// <summary>
		/// BuildConnectionTextDictionary
		/// </summary>
		private static void BuildConnectionTextDictionary() {
			// Each ConnectionState value but ConnectingStart is listed once. Error maps to the general error text and
			// NoConnection maps to the start message.
			connectionTextDictionary = new Dictionary<Card.ConnectionState, string>();
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.Disconnected, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Disconnected);
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.Connected, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Connected);
			// The four connecting states each get their own progress message: Open, Device,
			// Authenticating, then Authenticated. Their order of Add calls does not affect lookup.
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.ConnectingOpen, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_OpeningDevice);
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.ConnectingDevice, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_ConnectingDevice);
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.ConnectingAuthenticating, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Authenticating);
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.ConnectingAuthenticated, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_EstablishingConnection);
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.Disconnecting, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Disconnecting);
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.Error, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Error_GeneralError);
			// ChannelDown has no dedicated message and shows the generic unknown text, not the
			// general error text that Error gets.
			connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.ChannelDown, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Unknown);
            connectionTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.ConnectionState.NoConnection, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Start);
		}

		/// <summary>
		/// BuildLockTextDictionary
		/// </summary>
		private static void BuildLockTextDictionary() {
			// Ready and Unknown map to empty strings, so callers get blank text
			// for them rather than an exception.
			lockTextDictionary = new Dictionary<Card.LockType, string>();
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Sim, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_EnterPin);
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Ready, string.Empty);
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Unknown, string.Empty);
			// Network0Retry asks for the SIM lock PIN, while Network further down asks for the
			// network lock PIN. The two network-related lock types therefore show different
			// prompts.
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Network0Retry, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_EnterSimLockPin);
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Puk, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_EnterSimPuk);
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Phone, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_EnterPhoneLockPin);
			lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.Network, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_EnterNetworkLockPin);
            // NoSim shows the incorrect-SIM message rather than a PIN prompt.
            lockTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.LockType.NoSim, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_IncorrectSIM);
		}

		/// <summary>
		/// BuildPhonebookTypeDictionary
		/// </summary>
		private static void BuildPhonebookTypeDictionary() {
			// Both values are read from the view layer's PhonebookViews resources, while the state
			// and error tables in this class read mostly from the card layer's Messages.
			phonebookTypeDictionary = new Dictionary<Card.PhonebookType, string>();
			phonebookTypeDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookType.SimPhonebook, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_BookToolStripItem_SimPhonebook);
			phonebookTypeDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookType.SavedPhonebook, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_BookToolStripItem_SavedPhonebook);
		}

		/// <summary>
		/// BuildPhonebookStateDictionary
		/// </summary>
		private static void BuildPhonebookStateDictionary() {
			// Seven states are mapped. EntriesAvailable maps to the retrieving message and Normal
			// to the read-completed message. The wording differs from the state names, so check
			// the value, not the key, when changing what a state displays.
			phonebookStateDictionary = new Dictionary<Card.PhonebookDataState, string>();
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.NotAvailable, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_NotAvailable);
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.Empty, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_Empty);
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.PbInitializing, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_Initializing);
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.EntriesAvailable, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_Retrieving);
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.Changing, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_Modifying);
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.Ready, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_Ready);
			phonebookStateDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookDataState.Normal, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_ReadCompleted);
		}

		/// <summary>
		/// BuildPhonebookControlTextDictionary
		/// </summary>
		private static void BuildPhonebookControlTextDictionary() {
			// Values come from three resource classes: menu, button, label and title text from the
			// view layer's PhonebookViews, messages and errors from Messages, and entry-type names
			// and the confirm caption from MiscStrings. Keys must be unique, but values may
			// repeat, and several do. Editing one resource changes the text of every key that
			// shares it.
			phonebookControlTextDictionary = new Dictionary<Card.PhonebookViewControlText, string>();

			// File
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.File, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_File);
			// File : Import
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.FileImport, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Import);
			// File : Export
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.FileExport, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Export);

			// Edit
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.Edit, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Edit);
			// Edit : AddNew
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EditAddNew, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_AddNew);
			// Edit : Delete
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EditDelete, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Delete);

			// Action
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.Action, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Action);
			// Action : Copy
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionCopy, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Copy);
            // Action : Copy To SIM Phonebook
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionCopyToSimPhonebook, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_CopyToSimPhonebook);
            // Action : Copy To Saved Phonebook
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionCopyToSavedPhonebook, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_CopyToSavedPhonebook);
			// Action : Move
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionMove, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Move);
            // Action : Move to SIM Phonebook
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionMoveToSimPhonebook, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_MoveToSimPhonebook);
            // Action : Move to Saved Phonebook
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionMoveToSavedPhonebook, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_MoveToSavedPhonebook);
			// Action : Find
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionFind, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Find);
			// Action : Find Next
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionFindNext, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_FindNext);
			
			// Action : Select All
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionSelectAll, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_SelectAll);
			// Action : Create Message
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionCreateMessage, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_CreateMessage);

			// Help
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.Help, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_Help);
			// Help : About Wireless Manager
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.HelpAboutWirelessManager, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_AboutWirelessManager);

			// Delete Selected Items
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.DeleteSelectedItems, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_DeleteSelectedItems);
			// Confirm Action
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionConfirmation, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.MessageBoxCaption_ConfirmAction);
			// Add New Entry
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EditAddNewHeader, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MessageBoxCaption_AddNewPhonebookEntry);
			// Add To Sim Phonebook
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ControlButtonAddToSim, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_Button_AddToSim);
			// Add To Saved Phonebook
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ControlButtonAddToPhone, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_Button_AddToSaved);
			// Cancel
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ControlButtonCancel, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_Button_Cancel);
			// Merge With Existing
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ImportMergeOption, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_MergeWithExisting);
			// Replace Existing
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ImportReplaceOption, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_ReplaceExisting);
			// Action not fully implemented on RIL device.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ActionNotImplementedOnRIL, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_UnderDevelpment);
			// No find results
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.NoFindResults, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_StringNotFound);
			// Move/Copy to SIM -- Nothing was selected.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.CopyNothingSelected, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_NothingSelected);
			// Blank form entry. Must have name, number
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddEntryNameAndNumberBlank, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_NameOrNumberBlank);
			// Entry Type -- Home
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EntryTypeHome, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.PhonebookEntryType_Home);
			// Entry Type -- Mobile
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EntryTypeMobile, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.PhonebookEntryType_Mobile);
			// Entry Type -- Work
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EntryTypeWork, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.PhonebookEntryType_Work);
			// Entry Type -- Other
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.EntryTypeOther, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.PhonebookEntryType_Other);
			// Grid View Column Header -- Name
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.GridViewColHeader_Name, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_GridView_ColumnHeader_Name);
			// Grid View Column Header -- Type
            phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.GridViewColHeader_Type, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_GirdView_ColumnHeader_Type);
			// Grid View Column Header -- Number
            phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.GridViewColHeader_Number, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_GridView_ColumnHeader_Number);
			// Add New Entry Name Label
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryNameLabel, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookAddNewView_Label_Name);
			// Add New Entry Type Label
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryTypeLabel, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookAddNewView_Label_Type);
			// Add New Entry Number Label
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryNumberLabel, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookAddNewView_Label_Number);
			// Corrupt CSV File Entry
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ImportFileErrorCorrupted, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_FileCorrupted);
			// Non existant file
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ImportFileErrorNonExistant, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_FileNonExistant);
			// SIM phonebook full entries ignored
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ImportSimPhonebookFullEntriesIgnored, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_SimPhonebookIsFullEntriesIgnored);
			// SIM phonebook full
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ImportSimPhonebookFull, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_SimPhonebookIsFull);
			// Add New Duplicate Entry codes.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewDuplicateEntryError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Error_AddNewDuplicate);
			// Add To SIM Phonebook Successful
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddToSimSuccessful, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_AddNewSimSuccessful);
			// Add To Saved Phonebook Successful
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddToSavedSuccessful, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Phonebook_Message_AddNewSavedSuccessful);
			// Modify Entry Button
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ControlButtonModify, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookAddNewView_Button_ModifyEntry);
			// Add New Entry Title
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewTitle, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookAddNewView_ModifyTitle);
			// Invalid Number Format Text
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.InvalidNumberFormatText, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.PhonebookAddNew_Error_NumberFormat);
			// Add New Entry Code -- Success
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryCodeSuccess, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.PhonebookAddNew_Message_ActionCompleted);
			// Add New Entry Code -- General Error
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryCodeGeneralError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.PhonebookAddNew_Error_GeneralError);
			// Add New Entry Code -- SIM Update Write Failure
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryCodeSimUpdateError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.PhonebookAddNew_Error_SimUpdateFailed);
			// Add New Entry Code -- Name field too long
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.AddNewEntryCodeNameFieldTooLongError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.PhonebookAddNew_Error_NameFieldTooLong);
			// Copy Saved Entries to SIM -- Name field too long
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.CopyToSimNameFieldTooLongError, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.PhonebookAddNew_Error_EntriesNotCopiedNameFieldTooLong);
			// Copy To / Move To, SIM book as source
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ItemsToSavedMenuText, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_CopyToSavedPhonebook);
			// ItemsToSavedMenuText above reuses the copy-to-saved string and this key reuses the
			// move-to-saved string. These two keys return exactly the same text as
			// ActionCopyToSavedPhonebook and ActionMoveToSavedPhonebook.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ItemsToPhoneMenuText, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_MoveToSavedPhonebook);
			// Copy To / Move To, saved book as source
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ItemsToSimMenuText, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_CopyToSimPhonebook);
			// Likewise ItemsToSimMenuText and MoveItemsToSimMenuText return the same text as
			// ActionCopyToSimPhonebook and ActionMoveToSimPhonebook.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.MoveItemsToSimMenuText, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MenuItem_MoveToSimPhonebook);
			// Modify Entry Title
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ModifyEntry, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookAddNewView_ModifyTitle);
			// Message box captions of the phonebook and its add/modify dialog
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ConfirmMessageCaption, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.MessageBoxCaption_ConfirmAction);
			// InfoMessageCaption and ErrorMessageCaption both return the phonebook view title, so
			// an information box and an error box get the same caption.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.InfoMessageCaption, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_Title);
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.ErrorMessageCaption, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_Title);
			// MsgNotice and MsgError both return the add-new-entry caption, the same string as
			// EditAddNewHeader. Like the pair above, they differ in key only.
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.MsgNotice, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MessageBoxCaption_AddNewPhonebookEntry);
			phonebookControlTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.PhonebookViewControlText.MsgError, Gardetix.TeldaLor.Pcsw.View.Resources.PhonebookViews.PhonebookView_MessageBoxCaption_AddNewPhonebookEntry);
		}

		/// <summary>
		/// BuildGPSModeTextDictionary
		/// </summary>
		private static void BuildGPSModeTextDictionary() {
			// Five modes are mapped and GPSModeText uses the indexer. A mode value without an
			// entry here throws KeyNotFoundException instead of yielding blank text.
			gpsModeTextDictionary = new Dictionary<Gardetix.TeldaLor.Pcsw.Card.GPSMode, string>();
			gpsModeTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSMode.Disabled, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSModeDisabled);
			gpsModeTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSMode.Standalone, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSModeStandalone);
			gpsModeTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSMode.LTO, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSModeLTO);
			gpsModeTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSMode.AssistedMEBased, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSModeAssistedMEBased);
			gpsModeTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSMode.AssistedMEAssist, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSModeAssistedMEAssist);
		}

		/// <summary>
		/// BuildGPSStatusTextDictionary
		/// </summary>
		private static void BuildGPSStatusTextDictionary() {
			// Off, Searching and LockedAndTracking are the only statuses with text; GPSStatusText
			// throws for any other status value.
			gpsStatusTextDictionary = new Dictionary<Gardetix.TeldaLor.Pcsw.Card.GPSStatus, string>();
			gpsStatusTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSStatus.Off, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSStatusOff);
			gpsStatusTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSStatus.Searching, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSStatusSearching);
			gpsStatusTextDictionary.Add(Gardetix.TeldaLor.Pcsw.Card.GPSStatus.LockedAndTracking, Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.GPS_Message_GPSStatusLockedAndTracking);
		}
		#endregion

		#region Lookup Methods
		/// <summary>
		/// Gets display text for a connection state. On the first call the table is built; after
		/// that the lookup is a TryGetValue, so an unmapped state returns string.Empty instead of
		/// throwing. For example, Connected finds Main_Message_Connected, while ConnectingStart is
		/// not found and yields an empty string.
		/// </summary>
		public static string ConnectionStateText(Card.ConnectionState state) {
			// A null field means the table has not been built yet. Building here defers reading
			// the resource strings until this first call needs them; later calls skip straight to
			// the lookup.
			if (connectionTextDictionary == null) {
				BuildConnectionTextDictionary();
			}

            // ConnectingStart has no text of its own.
            string text;
            // The out value is only used when TryGetValue returns true; otherwise the conditional
            // discards it and returns the empty string.
            return connectionTextDictionary.TryGetValue(state, out text) ? text : string.Empty;
		}

		/// <summary>
		/// SimLockText
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static string SimLockText(Card.LockType type) {
			// Same lazy build as the other lookups: the table is created on the first call and
			// kept in the static field for the rest of the process.
			if (lockTextDictionary == null) {
				BuildLockTextDictionary();
			}

			// The indexer throws KeyNotFoundException for a lock type with no entry. Ready and
			// Unknown do have entries, so they return an empty string. For example, LockType.Puk
			// returns the enter-SIM-PUK message.
			return lockTextDictionary[type];
		}

		/// <summary>
		/// Converts the type of phonebook to a "human-recognizable" string. 
		/// </summary>
		/// <param name="bookType"></param>
		/// <returns></returns>
		public static string PhonebookTypeDescription(Card.PhonebookType bookType) {
			if (phonebookTypeDictionary == null) {
				BuildPhonebookTypeDictionary();
			}
			// Only SimPhonebook and SavedPhonebook are mapped; any other PhonebookType throws
			// KeyNotFoundException here.
			return phonebookTypeDictionary[bookType];
		}

		/// <summary>
		/// Converts the Phonebook state of operation to a string that is
		/// able to be displayed.
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		public static string PhonebookStateDescription(Card.PhonebookDataState state) {
			if (phonebookStateDictionary == null) {
				BuildPhonebookStateDictionary();
			}
			// Throws KeyNotFoundException for a state outside the seven mapped ones. For example,
			// PhonebookDataState.EntriesAvailable returns the retrieving message, not text about
			// entries being available.
			return phonebookStateDictionary[state];
		}

		/// <summary>
		/// Returns the correct text for a phonebook view control.
		/// </summary>
		/// <param name="whichControl"></param>
		/// <returns></returns>
		public static string PhonebookViewControlText(Card.PhonebookViewControlText whichControl) {
			if (phonebookControlTextDictionary == null) {
				BuildPhonebookControlTextDictionary();
			}

			// Every view-control key is resolved here. The indexer throws if a
			// PhonebookViewControlText value has no entry, so a control key needs a matching Add
			// in BuildPhonebookControlTextDictionary before any view asks for it.
			return phonebookControlTextDictionary[whichControl];
		}

		/// <summary>
		/// Returns the message for a PIN, PUK or phone-lock code entry error, building the table on
		/// the first call. An error value without an entry makes the indexer throw
		/// KeyNotFoundException.
		/// </summary>
		public static string PukEntryErrorDescription(Presenter.PukLockEntryErrors whichError) {
			if (pukEntryErrorDictionary == null) {
				BuildPukEntryErrorDictionary();
			}
			return pukEntryErrorDictionary[whichError];
		}

		/// <summary>
		/// Maps to either an error or a message
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public static string MiscMessage(Presenter.MiscMessages msg) {
			if (miscMessageDictionary == null) {
				BuildMiscMessageDictionary();
			}
			// Returns the application name or the exit confirmation prompt; any other MiscMessages
			// value throws KeyNotFoundException.
			return miscMessageDictionary[msg];
		}

		/// <summary>
		/// Returns the long-form text for a modem error code, building the table on the first call.
		/// Lookup is by enum member: for example Cmee16 returns the incorrect-password text. A
		/// member with no entry throws KeyNotFoundException rather than returning the unknown-error
		/// text.
		/// </summary>
		public static string CmeeVerboseText(Card.CmeeErrorCodes msg) {
			if (cmeeErrorVerboseDictionary == null) {
				BuildCmeeErrorVerboseDictionary();
			}
			return cmeeErrorVerboseDictionary[msg];
		}

		/// <summary>
		/// Gets the corresponding description text for a given SM cause
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public static string SMCauseText(Card.SMCauses code) {
			if (smCauseTextDictionary == null) {
				BuildSMCauseTextDictionary();
			}
			// ContainsKey followed by the indexer costs two lookups on a hit, but the result
			// matches TryGetValue with an empty-string fallback. No cause value can make this
			// method throw.
			if (smCauseTextDictionary.ContainsKey(code)) {
				return smCauseTextDictionary[code];
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns a user readable text string for each supported GPS Mode.
		/// </summary>
		/// <param name="mode"></param>
		/// <returns></returns>
		public static string GPSModeText(Card.GPSMode mode) {
			if (gpsModeTextDictionary == null) {
				BuildGPSModeTextDictionary();
			}

			// For example GPSMode.Standalone returns the standalone message, and a mode outside
			// the five mapped ones throws KeyNotFoundException.
			return gpsModeTextDictionary[mode];
		}

		/// <summary>
		/// Returns a user readable text string for each supported GPS Status.
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public static string GPSStatusText(Card.GPSStatus status) {
			if (gpsStatusTextDictionary == null) {
				BuildGPSStatusTextDictionary();
			}

			// Built once, then indexed; throws for any status other than Off, Searching and
			// LockedAndTracking.
			return gpsStatusTextDictionary[status];
		}
		#endregion
	}
}
