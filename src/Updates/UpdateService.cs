/*
 * Checks for a newer release by downloading an XML document from the update URL, reading its
 * Version element and comparing it with this assembly's version. GetUpdate opens the download
 * address for the version found by the last successful check.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using VersionFormatting;

namespace Updates
{
    /// <summary>
    /// Compares the program's version with the newest one that the update site names.
    /// </summary>
    [Export(typeof(IUpdateService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class UpdateService : BasePropertyChanged, IUpdateService
    {
        private bool inIsUpdateAvailable;
        private Version inNewestVersion;
        private readonly IVersionFormatter site;

        public bool IsUpdateAvailable
        {
            get { return inIsUpdateAvailable; }
            private set { if (inIsUpdateAvailable != value) { inIsUpdateAvailable = value; OnPropertyChanged(nameof(IsUpdateAvailable)); } }
        }

        public Version CurrentVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        [ImportingConstructor]
        public UpdateService([Import] IVersionFormatter appPathProvider)
        {
            site = appPathProvider;
        }

        public async Task<bool> CheckIsUpdateAvailable()
        {
            try
            {
                using (var client = new WebClient())
                {
                    var settings = XElement.Parse(await client.DownloadStringTaskAsync(site.GetUpdateUrl()));
                    inNewestVersion = new Version((string)settings.Element("Version"));
                }
            }
            catch (Exception)
            {
                // Any download or parse failure reports no update and leaves IsUpdateAvailable and
                // the stored version unchanged.
                return false;
            }
            IsUpdateAvailable = inNewestVersion > CurrentVersion;
            return IsUpdateAvailable;
        }

        public void GetUpdate()
        {
            try { Process.Start(site.GetDownloadUrl(inNewestVersion)); } catch { }
        }
    }
}
