/*
 * Wraps one SessionSpan for display. Its values are copied into Start, Duration and Model through
 * a static updater at construction, and again, one property at a time, whenever the span raises
 * PropertyChanged. Those later copies are queued through Post rather than applied inside the
 * span's event.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using Sessions;
using Shared;
using Timeline.ViewModel;

namespace TimeRanges
{
    /// <summary>
    /// Default implementation of <see cref="ITimeRangeViewModel"/>
    /// </summary>
    [DebuggerDisplay("{ToDebugString()}")]
    class TimeRangeViewModel : ViewModelBase, ITimeRangeViewModel, INotifyPropertyChanged
    {
        private DateTime inStart;
        private TimeSpan inDuration;
        private SessionSpan inModel;

        private static readonly 
            PropertyUpdater<SessionSpan, TimeRangeViewModel> propertymap = new PropertyUpdater<SessionSpan, TimeRangeViewModel>();

        /// <summary>
        /// Observed interval's start
        /// </summary>
        public DateTime Start
        {
            get { return inStart; }
            // Start changes raise no notification; only Duration does, and that is the name
            // TimelineRectangleViewModel watches to resize its rectangle.
            private set { inStart = value; }
        }
        /// <summary>
        /// Observed interval's duration
        /// </summary>
        public TimeSpan Duration
        {
            get { return inDuration; }
            private set
            {
                if (inDuration != value)
                {
                    inDuration = value;
                    OnPropertyChanged(nameof(Duration));
                }
            }
        }
        /// <summary>
        /// Underlying Model
        /// </summary>
        public SessionSpan Model
        {
            get { return inModel; }
            private set { inModel = value; }
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public TimeRangeViewModel(SessionSpan model)
        {
            Model = model;
            // Registered before the first full copy. The lambda captures the constructor's model
            // argument and holds this instance for as long as the span lives.
            Model.PropertyChanged += (o, e) => Post(() => propertymap.UpdateProperty(e.PropertyName, model, this));
            propertymap.UpdateProperties(model, this);
        }

        public string ToDebugString()
        {
            return Model.ToDebugString();
        }
    }
}
