using System.ComponentModel;

namespace System
{
    /// <summary>
    /// Base of the objects that notify their property changes.
    /// </summary>
    class BasePropertyChanged : SynchronizationContextObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
