/*
 * A view model for one tracked application: its name, time, rate, icon, brush, windows, time
 * ranges and category. Each setter only stores the value and raises no change notification. The
 * category is read and written through a pair of methods, not through a property. CreateSample
 * builds a filled-in instance with two time ranges, and leaves every other reference property
 * null.
 */
using System;
using Timeline.ViewModel;
using System.Windows.Media;
using TimeRange;

namespace AppViewModels
{
    class AppViewModel : BasePropertyChanged, IAppViewModel
    {
        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        private TimeSpan time;

        public TimeSpan Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }

        private double rate;

        public double Rate
        {
            get
            {
                return rate;
            }
            set
            {
                rate = value;
            }
        }

        private bool isForeground;
        public bool IsForeground
        {
            get { return isForeground; }
            set { isForeground = value; }
        }
        
        private string filePath;

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        private ImageSource icon;

        public ImageSource Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
            }
        }

        private IReadOnlyObservableList<IWindowViewModel> windows;

        public IReadOnlyObservableList<IWindowViewModel> Windows
        {
            get
            {
                return windows;
            }
            set
            {
                windows = value;
            }
        }

        private IReadOnlyObservableList<ITimeRangeViewModel> timeRanges;

        public IReadOnlyObservableList<ITimeRangeViewModel> TimeRanges
        {
            get
            {
                return timeRanges;
            }
            set
            {
                timeRanges = value;
            }
        }

        private Brush brush;

        public Brush Brush
        {
            get
            {
                return brush;
            }
            set
            {
                brush = value;
            }
        }

        private bool isExpanded;

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
            }
        }

        /// <summary>
        /// The category is reached only through GetCategory and SetCategory, and it stays null
        /// until SetCategory is called.
        /// </summary>
        private ICategoryViewModel category;

        public ICategoryViewModel GetCategory()
        {
            return category;
        }

        public void SetCategory(ICategoryViewModel value)
        {
            category = value;
        }

        public ImageSource GetScreenshot(DateTime window)
        {
            return null;
        }

        /// <summary>
        /// Builds an app named "Backend" with two ranges. The first starts now and ends two hours
        /// later. The second starts at now plus three hours and runs for eight. This leaves a
        /// one-hour gap, ending at now plus eleven hours. Windows, Icon, Brush and the category
        /// stay null.
        /// </summary>
        public static AppViewModel CreateSample()
        {
            return new AppViewModel()
            {
                Name = "Backend",
                TimeRanges = new ReadOnlyObservableList<ITimeRangeViewModel, ObservableList<ITimeRangeViewModel>>
                (
                    new ObservableList<ITimeRangeViewModel>(new ITimeRangeViewModel[]
                    {
                        new TimeRangeViewModel()
                        {
                            // DateTime.Now is read apart for each range, so the second start is
                            // three hours past a slightly later moment than the first start.
                            Start = DateTime.Now,
                            Duration = TimeSpan.FromHours(2)
                        },
                        new TimeRangeViewModel()
                        {
                            Start = DateTime.Now + TimeSpan.FromHours(3),
                            Duration = TimeSpan.FromHours(8)
                        }
                    })
                )
            };
        }
    }
}
