/*
 * Keeps a From/To pair in step with separate date and time values. The view model listens to its
 * own PropertyChanged and recombines FromDate with FromTime into From, and ToDate with ToTime into
 * To. Setting FromDate also copies it into ToDate, so choosing a start day moves the end to the
 * same day. Shared creation gives one instance to every importer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Shared;
using Timeline.ViewModel;

namespace TimeRuler
{
    /// <summary>
    /// Default implementation of <see cref="ITimeRulerViewModel"/>
    /// </summary>
    [Export(typeof(ITimeRulerViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class TimeRulerViewModel : ViewModelBase, ITimeRulerViewModel
    {
        private DateTime inFrom;
        private DateTime inTo;
        private TimeSpan inFromTime;
        private DateTime inFromDate;
        private TimeSpan inToTime;
        private DateTime inToDate;

        public DateTime From
        {
            get { return inFrom; }
            set
            {
                if (inFrom != value)
                {
                    inFrom = value;
                    OnPropertyChanged(nameof(From));
                }
            }
        }

        public DateTime To
        {
            get { return inTo; }
            set
            {
                if (inTo != value)
                {
                    inTo = value;
                    OnPropertyChanged(nameof(To));
                }
            }
        }
        public TimeSpan FromTime
        {
            get { return inFromTime; }
            set
            {
                if (inFromTime != value)
                {
                    inFromTime = value;
                    OnPropertyChanged(nameof(FromTime));
                }
            }
        }

        public DateTime FromDate
        {
            get { return inFromDate; }
            set
            {
                if (inFromDate != value)
                {
                    inFromDate = value;
                    OnPropertyChanged(nameof(FromDate));
                }
            }
        }

        public TimeSpan ToTime
        {
            get { return inToTime; }
            set
            {
                if (inToTime != value)
                {
                    inToTime = value;
                    OnPropertyChanged(nameof(ToTime));
                }
            }
        }

        public DateTime ToDate
        {
            get { return inToDate; }
            set
            {
                if (inToDate != value)
                {
                    inToDate = value;
                    OnPropertyChanged(nameof(ToDate));
                }
            }
        }


        [ImportingConstructor]
        public TimeRulerViewModel()
        {
            // Subscribed first so that the assignments below already recombine From and To.
            PropertyChanged += OnTimeChanged;
            FromDate = DateTime.Today;
            FromTime = TimeSpan.Zero;
            // Trace with today at midnight D: FromDate = D sets From = D and ToDate = D, which
            // sets To = D. FromTime = Zero matches the default and raises nothing. This line then
            // gives To = D + 23:59:59.9999999, the last tick of the day.
            ToTime = TimeSpan.FromDays(1) - TimeSpan.FromTicks(1);
        }

        private void OnToTimeChanged()
        {
            // Only the date part of ToDate is used, while From keeps any time carried in FromDate.
            To = ToDate.Date + ToTime;
        }

        private void OnFromTimeChanged()
        {
            From = FromDate + FromTime;
        }

        private void OnTimeChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(FromTime):
                case nameof(FromDate):
                    OnFromTimeChanged();
                    break;
                case nameof(ToTime):
                case nameof(ToDate):
                    OnToTimeChanged();
                    break;
            }
            // Checked after the switch, so From is already updated. Assigning ToDate re-enters
            // this handler and recomputes To; From and To changes match no case and end the chain.
            if (e.PropertyName == nameof(FromDate))
            {
                ToDate = FromDate;
            }
        }
    }
}
