/*
 * A view model for one category: its name, rate, time, brush and time ranges. The constructor
 * gives every instance a black brush and an empty, read-only list of time ranges, so TimeRanges is
 * never null after construction. Apart from these, the setters only store their values and raise
 * no change notification.
 */
using System;
using System.ComponentModel;
using Timeline.ViewModel;
using System.Windows.Media;

namespace Category
{
    class CategoryViewModel : BasePropertyChanged, ICategoryViewModel
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private double rate;
        public double Rate
        {
            get { return rate; }
            set { rate = value; }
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

        /// <summary>
        /// The setter is private, so the constructor's empty list stays in place. Items can only
        /// change through code that holds the inner list.
        /// </summary>
        private IReadOnlyObservableList<ITimeRangeViewModel> timeRanges;

        public IReadOnlyObservableList<ITimeRangeViewModel> TimeRanges
        {
            get
            {
                return timeRanges;
            }
            private set
            {
                timeRanges = value;
            }
        }

        public CategoryViewModel()
        {
            Brush = new SolidColorBrush(Colors.Black);
            // The inner ObservableList is created here and no reference to it is kept, so nothing
            // in this class adds ranges after construction.
            TimeRanges = new ReadOnlyObservableList<ITimeRangeViewModel, IObservableList<ITimeRangeViewModel>>(new ObservableList<ITimeRangeViewModel>());
        }

        public ImageSource GetScreenshot(DateTime window)
        {
            return null;
        }
    }
}
