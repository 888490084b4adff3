/*
 * Holds the user's preferences and writes them all as XML whenever one changes, then raises the
 * change notification. Defaults apply while no file exists. The autostart flag is not part of the
 * file; it is read from and written to the imported autostart view model on each access.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Linq;
using Timeline.ViewModel;
using Versioning;

namespace Preferences
{
    /// <summary>
    /// The user's settings, kept in Settings.xml in the data folder and saved on each change.
    /// </summary>
    [Export(typeof(IPreferences))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class SettingsService : BasePropertyChanged, IPreferences
    {
        private bool inTopmost;
        private bool inCheckForUpdates = true;
        private string inExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        private readonly IAutostartViewModel autostart;
        private readonly string path;

        public bool Topmost
        {
            get { return inTopmost; }
            set { if (inTopmost != value) { inTopmost = value; Save(nameof(Topmost)); } }
        }

        public bool CheckForUpdates
        {
            get { return inCheckForUpdates; }
            set { if (inCheckForUpdates != value) { inCheckForUpdates = value; Save(nameof(CheckForUpdates)); } }
        }

        public string ExportFolder
        {
            get { return inExportFolder; }
            set { if (inExportFolder != value) { inExportFolder = value; Save(nameof(ExportFolder)); } }
        }

        public bool IsAutostartEnabled
        {
            get { return autostart.IsAutostartEnabled; }
            // Goes straight to the autostart view model and is never written to the file, so it
            // always reflects what that object reports.
            set { if (autostart.IsAutostartEnabled != value) { autostart.IsAutostartEnabled = value; OnPropertyChanged(nameof(IsAutostartEnabled)); } }
        }

        [ImportingConstructor]
        public SettingsService([Import] IVersionInfo dataFolder, [Import] IAutostartViewModel autostartViewModel)
        {
            autostart = autostartViewModel;
            path = Path.Combine(dataFolder.GetLocalDataPath(), "Settings.xml");
            if (File.Exists(path))
            {
                var settings = XElement.Load(path);
                // The explicit bool casts throw when an element is missing or not a boolean, which
                // fails construction for a partial file, while a missing ExportFolder just becomes
                // null.
                inTopmost = (bool)settings.Element(nameof(Topmost));
                inCheckForUpdates = (bool)settings.Element(nameof(CheckForUpdates));
                inExportFolder = (string)settings.Element(nameof(ExportFolder));
            }
        }

        private void Save(string propertyName)
        {
            // All three values are written on every change, whichever one changed, and listeners
            // hear of the change only after the file is saved.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XElement("Settings",
                new XElement(nameof(Topmost), Topmost),
                new XElement(nameof(CheckForUpdates), CheckForUpdates),
                new XElement(nameof(ExportFolder), ExportFolder)).Save(path);
            OnPropertyChanged(propertyName);
        }
    }
}
