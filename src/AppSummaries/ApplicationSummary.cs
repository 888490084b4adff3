/*
 * An application's summed time, executable path, icon and the per-window time records it splits
 * into; only the icon raises its own change notification.
 */
using System.Windows.Media;
using Usage;

namespace AppSummaries
{
    class ApplicationSummary : TimeRateRecord
    {
        private ImageSource mIcon;
        public string FilePath { get; set; }
        public ImageSource Icon
        {
            get { return mIcon; }
            set { if (mIcon != value) { mIcon = value; OnPropertyChanged("Icon"); } }
        }
        public List<TimeRateRecord> Windows { get; } = new List<TimeRateRecord>();
    }
}
