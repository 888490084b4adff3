/*
 * Checks the settings view model against stored preferences. An empty data folder gives the
 * defaults. Apply writes values that a second start on the same folder reads back through
 * IPreferences. Reset discards edits without writing them, and autostart is passed on to the
 * autostart settings. The view model is cast to SettingsViewModel to reach its properties and
 * commands.
 */
using System;
using Preferences;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void DefaultsWhereNothingIsStored()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var settings = (SettingsViewModel)program.Get<ISettingsViewModel>();
                Assert.False(settings.Topmost);
                Assert.True(settings.CheckForUpdates);
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), settings.ExportFolder);
            }
        }

        [Fact]
        public void AppliedSettingsAreStoredAndReadByTheNextStart()
        {
            // Both starts share this folder, so the second start can only see the new values if
            // Apply wrote them to storage.
            var folder = Program.NewFolder();
            using (var program = Program.Start(folder))
            {
                var settings = (SettingsViewModel)program.Get<ISettingsViewModel>();
                var applied = false;
                // The handler only sets a flag, which shows that ApplyCommand raised ApplyClicked.
                settings.ApplyClicked += (sender, e) => applied = true;
                settings.Topmost = true;
                settings.CheckForUpdates = false;
                settings.ExportFolder = "/exports";
                settings.ApplyCommand.Execute(null);
                Assert.True(applied);
            }
            using (var program = Program.Start(folder))
            {
                var preferences = program.Get<IPreferences>();
                Assert.True(preferences.Topmost);
                Assert.False(preferences.CheckForUpdates);
                Assert.Equal("/exports", preferences.ExportFolder);
            }
        }

        [Fact]
        public void CancelledSettingsAreNotStored()
        {
            var folder = Program.NewFolder();
            using (var program = Program.Start(folder))
            {
                var settings = (SettingsViewModel)program.Get<ISettingsViewModel>();
                settings.Topmost = true;
                // Reset puts the edit back to the stored value. The preferences must read false
                // both in this start and after a restart, so nothing was written.
                settings.Reset();
                Assert.False(settings.Topmost);
                Assert.False(program.Get<IPreferences>().Topmost);
            }
            using (var program = Program.Start(folder))
                Assert.False(program.Get<IPreferences>().Topmost);
        }

        [Fact]
        public void AutostartAppliedThroughTheSettingsReachesTheAutostartSettings()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var settings = (SettingsViewModel)program.Get<ISettingsViewModel>();
                settings.IsAutostartEnabled = true;
                settings.Apply();
                // Without a registry (off Windows) the write fails, and every view of the setting shows autostart off.
                Assert.Equal(OperatingSystem.IsWindows(), program.Get<Autostart.IAutostartSettings>().IsAutostartEnabled);
                Assert.Equal(OperatingSystem.IsWindows(), settings.IsAutostartEnabled);
            }
        }
    }
}
