/*
 * An application's usage record with its nullable database id, executable path, icon and an
 * observable list of its windows, on top of the shared activity fields.
 */
using System.Windows.Media;
using Windows;

namespace Apps
{
    class AppModel : Activities.ActivityRecordBase
    {
        private ImageSource mIcon;
        public long? Id { get; set; }
        public string FilePath { get; set; }
        public ImageSource Icon
        {
            get { return mIcon; }
            set { if (mIcon != value) { mIcon = value; OnPropertyChanged("Icon"); } }
        }
        public ObservableList<WindowInfo> Windows { get; } = new ObservableList<WindowInfo>();
    }
}
