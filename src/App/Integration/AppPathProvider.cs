/*
 * Exported through MEF as the version formatter, it builds the update-settings location and the
 * per-version download location. Each one combines a base location from the string resources with
 * a file name.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using VersionFormatting;

namespace Paths
{
    [Export(typeof(IVersionFormatter))]
    class AppPathProvider : IVersionFormatter
    {
        internal const string UpdateMetadataSiteLocation = "http://updates.example/chronographer";
        [ImportingConstructor]
        public AppPathProvider()
        {
        }
        public string GetUpdateUrl()
        {
            return Path.Combine(Timeline.StringResources.GetString(3326),
                "UpdateSettings.xml");
        }
        public string GetDownloadUrl(Version version)
        {
            return Path.Combine(Timeline.StringResources.GetString(3326),
                String.Format("Chronographer_{0}.zip",version));
        }
    }
}
