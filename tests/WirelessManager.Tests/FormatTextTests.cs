/*
 * Checks that every message text the program formats shows each argument its caller passes. For
 * each key it builds as many distinct markers as that key has arguments, formats the text with
 * them, and lists any key whose output lacks a marker.
 */
using System.Collections.Generic;
using System.Linq;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The message texts that the Presenter and View pass to string.Format.
    /// </summary>
    public class FormatTextTests
    {
        /// <summary>
        /// Each text has a slot for every argument its caller passes, so the values show.
        /// </summary>
        [Fact]
        public void EveryFormattedTextShowsAllItsArguments()
        {
            // Each value is the number of arguments passed with that key. A text with fewer slots
            // drops values without error, so these counts must follow the callers.
            var uses = new Dictionary<string, int>
            {
                { "WriteMessages_Message_RemainingCharacters", 2 }, { "WriteMessages_Message_ConfirmSend", 1 },
                { "SettingsProfile_Message_DeleteSelectedProfile", 1 }, { "SettingsPrefNetAdd_ListFull", 1 },
                { "SettingsFlash_Error_CouldNotCopy", 1 }, { "SettingsFlash_Error_CouldNotDelete", 1 },
                { "SettingsFlash_Message_CopyingFolder", 1 }, { "SettingsFlash_Message_ClearingFolder", 1 },
                { "SettingsFlash_Error_MissingFolder", 1 }, { "SettingsFlash_Error_FileNotPresent", 1 },
                { "AdvancedProfileView_Message_SelectingDefault", 1 }, { "Main_Message_ConnectingTo", 1 },
                { "Main_Message_ConnectedTo", 1 }, { "Messages_Message_DeleteSelectedMessages", 1 },
                { "Phonebook_Message_DeleteSelectedItems", 1 }, { "Phonebook_Error_FileCorrupted", 1 },
                { "Phonebook_Error_SimPhonebookIsFullEntriesIgnored", 1 },
                { "PhonebookAddNew_Error_EntriesNotCopiedNameFieldTooLong", 1 },
                { "Main_Message_EnterPin", 2 }, { "Main_Message_EnterSimLockPin", 2 },
                { "Main_Message_EnterPhoneLockPin", 2 }, { "Main_Message_EnterNetworkLockPin", 2 },
            };
            // string.Format throws instead of listing the key when a text names a slot past the
            // count given, or when the key has no text, so those cases fail the test by exception.
            var unfilled = from use in uses
                           let args = Enumerable.Range(0, use.Value).Select(i => (object)("<arg" + i + ">")).ToArray()
                           let text = string.Format(Messages.ResourceManager.GetString(use.Key), args)
                           where args.Any(a => !text.Contains((string)a))
                           select use.Key;
            Assert.Empty(unfilled);
        }
    }
}
