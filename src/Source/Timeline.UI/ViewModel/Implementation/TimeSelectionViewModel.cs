/*
 * Collects dates with daily time windows. The user enters Start and End as text, and AddCommand,
 * given a WPF Calendar as its parameter, appends one TimeSelectionItem per selected date with both
 * times parsed to TimeSpan. CanAdd enables the command only when a calendar with at least one
 * selected date is passed and both texts parse.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using Shared;
using Timeline.ViewModel;
using TimeSelectionItems;

namespace TimeSelection2
{
    [Export(typeof(ITimeSelectionViewModel))]
    class TimeSelectionViewModel : ViewModelBase, ITimeSelectionViewModel
    {
        private ICommand inAddCommand;
        private string inStart;
        private string inEnd;
        private ObservableList<TimeSelectionItem> inItems;

        public ICommand AddCommand
        {
            get
            {
                if (inAddCommand == null)
                    inAddCommand = new RelayCommand(self => Add(self), self => CanAdd(self));
                return inAddCommand;
            }
        }

        public string Start
        {
            get { return inStart; }
            set
            {
                if (inStart != value)
                {
                    inStart = value;
                    OnPropertyChanged(nameof(Start));
                }
            }
        }

        public string End
        {
            get { return inEnd; }
            set
            {
                if (inEnd != value)
                {
                    inEnd = value;
                    OnPropertyChanged(nameof(End));
                }
            }
        }

        public ObservableList<TimeSelectionItem> Items
        {
            get { return inItems; }
            private set { inItems = value; }
        }

        [ImportingConstructor]
        public TimeSelectionViewModel()
        {
            Items = new ObservableList<TimeSelectionItem>();
            Start = "08:00:00";
            // The defaults parse to 8 and 16 hours, so the command is usable as soon as dates are
            // selected.
            End = "16:00:00";
        }

        public bool CanAdd(object p)
        {
            var calendar = p as System.Windows.Controls.Calendar;
            return calendar != null && calendar.SelectedDates.Count > 0 && TimeSpan.TryParse(Start, out _) && TimeSpan.TryParse(End, out _);
        }

        public void Add(object p)
        {
            var calendar = p as System.Windows.Controls.Calendar;
            if (calendar != null)
            {
                foreach (var date in calendar.SelectedDates)
                {
                    // Parsing repeats for each date. Because Start and End do not change inside
                    // the loop, a failure returns on the first date, before anything is added.
                    if (!TimeSpan.TryParse(Start, out var start) || !TimeSpan.TryParse(End, out var end))
                        return;
                    var item = new TimeSelectionItem() { Date = date, Start = start, End = end };
                    // There is no duplicate check, so adding the same date twice gives two items.
                    Items.Add(item);
                }
            }
        }
    }
}
