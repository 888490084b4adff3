/*
 * Checks the update check against an update site set to the test's own folder. A file there naming
 * a newer version makes an update available, while the same version or no file at all does not.
 * The result must also reach the version view model.
 */
using System.IO;
using System.Threading.Tasks;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Returns both the service's answer and the view model's flag, so each test checks that
        /// the two agree.
        /// </summary>
        static async Task<(bool Available, bool Shown)> CheckWithSiteVersion(string version)
        {
            var folder = Program.NewFolder();
            // The start's own check is turned off, as a user would in Settings, so only the test's call checks.
            var dataFolder = Directory.CreateDirectory(Path.Combine(folder, "BDTimeLogger-data")).FullName;
            File.WriteAllText(Path.Combine(dataFolder, "Settings.xml"), "<Settings><Topmost>false</Topmost><CheckForUpdates>false</CheckForUpdates><ExportFolder>/exports</ExportFolder></Settings>");
            // A null version writes no update file at all, which is the case the missing-file test
            // covers.
            if (version != null)
                File.WriteAllText(Path.Combine(folder, "UpdateSettings.xml"), $"<UpdateSettings><Version>{version}</Version></UpdateSettings>");
            using (var program = Program.Start(folder))
            {
                var available = await program.Get<Updates.IUpdateService>().CheckIsUpdateAvailable();
                return (available, ((VersionViewModel)program.Get<IVersionViewModel>()).IsUpdateAvailable);
            }
        }

        [Fact]
        public async Task NewerVersionOnTheSiteMakesAnUpdateAvailable()
        {
            Assert.Equal((true, true), await CheckWithSiteVersion("99.0.0.0"));
        }

        [Fact]
        public async Task SameVersionOnTheSiteIsNoUpdate()
        {
            Assert.Equal((false, false), await CheckWithSiteVersion("1.0.0.0"));
        }

        [Fact]
        public async Task MissingUpdateFileIsNoUpdate()
        {
            Assert.Equal((false, false), await CheckWithSiteVersion(null));
        }

        [Fact]
        public void VersionIsTheProgramsVersion()
        {
            using (var program = Program.Start(Program.NewFolder()))
                Assert.Equal(typeof(Timeline.Bootstrapper).Assembly.GetName().Version.ToString(), program.Get<IVersionViewModel>().Version);
        }
    }
}
