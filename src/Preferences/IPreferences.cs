/*
 * Change-notifying user preferences: update checks, a topmost window, the export folder and
 * autostart.
 */
namespace Preferences
{
    interface IPreferences : System.ComponentModel.INotifyPropertyChanged
    {
        bool CheckForUpdates { get; set; }
        bool Topmost { get; set; }
        string ExportFolder { get; set; }
        bool IsAutostartEnabled { get; set; }
    }
}
