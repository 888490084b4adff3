/*
 * Contract for a change-notifying setting that turns autostart on or off.
 */
namespace Autostart
{
    interface IAutostartSettings : System.ComponentModel.INotifyPropertyChanged
    {
        bool IsAutostartEnabled { get; set; }
    }
}
