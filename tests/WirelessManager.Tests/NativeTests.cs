/*
 * Runs ApplicationSettings against a Modems.ini written to a fresh temp folder, and runs the
 * installer script against data files placed where PresenterCore keeps them. Each test removes its
 * folder in a finally block. The installer test also points XDG_CONFIG_HOME at its own folder and
 * puts the old value back afterwards.
 */
using System;
using System.Collections;
using System.IO;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The Win32 imports as the program reaches them under Mono: Modems.ini through ApplicationSettings
    /// (kernel32 GetPrivateProfileString) and the installer's clean-up (J34).
    /// </summary>
    public class NativeTests
    {
        [Fact]
        public void ApplicationSettingsReadModemsIniAndFallBackToDefaults()
        {
            string folder = Path.Combine(Path.GetTempPath(), "wm-native-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The [Other] section sets AllowDebugMenu=0 ahead of [Default], and the assert
                // below expects true, so only the [Default] values may be picked up.
                File.WriteAllText(Path.Combine(folder, "Modems.ini"),
                    "[Other]\r\nAllowDebugMenu=0\r\n[Default]\r\nAllowDebugMenu=1\r\nConnectionTypeNdis=0\r\n" +
                    "ApplicationName=Test Manager\r\nPreferredNetworks=false\r\nSMSCharacterSet=Unicode\r\n");
                // The path is joined with a backslash rather than Path.Combine, so the test also
                // relies on ApplicationSettings accepting that form.
                ApplicationSettings settings = new ApplicationSettings(folder + "\\Modems.ini");
                settings.Start();

                Assert.True(settings.AllowDebugMenu);
                Assert.False(settings.ConnectionTypeNdis);
                Assert.Equal("Test Manager", settings.ApplicationName);
                // Only "0" reads as false; a missing key takes the default.
                Assert.True(settings.PreferredNetworks);
                // RATAccess, RestrictCalls and CompanyName are absent from the file, so these
                // three checks see the built-in defaults.
                Assert.True(settings.RATAccess);
                Assert.False(settings.RestrictCalls);
                Assert.Equal("Contoso Mobile", settings.CompanyName);
                // The name Unicode written in the file comes back as the number 4.
                Assert.Equal(4, settings.SMSCharacterSet);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InstallerDeletesOldSettingsAndMessages()
        {
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string home = Path.Combine(Path.GetTempPath(), "wm-install-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try
            {
                // The writes below need the folder returned here to exist already.
                string folder = PresenterCore.GetFilePath(true);
                foreach (string name in new[] { "Messages.bin", "UserSettings.bin", "GPSUserSettings.bin" })
                {
                    File.WriteAllText(folder + "\\" + name, "old");
                }

                new Hawaii.ApplicationInstallerScript().Install(new Hashtable());

                Assert.False(File.Exists(folder + "\\Messages.bin"));
                Assert.False(File.Exists(folder + "\\UserSettings.bin"));
                // GPSUserSettings.bin, whose name ends like UserSettings.bin, must be left in
                // place.
                Assert.True(File.Exists(folder + "\\GPSUserSettings.bin"));
            }
            finally
            {
                // The saved value, even null, is put back so later tests in the process see the
                // old setting.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                Directory.Delete(home, true);
            }
        }
    }
}
