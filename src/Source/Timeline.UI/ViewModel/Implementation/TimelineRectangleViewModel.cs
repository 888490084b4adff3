/*
 * Turns a list of time ranges into WPF rectangles laid out on a canvas between From and To across
 * Width pixels. Any change to From, To, Width or the TimeRanges list clears the rectangle list and
 * rebuilds it; ranges added to the list later are appended without a rebuild. Each rectangle's
 * left edge and width scale the range's start offset and duration by Width over To minus From,
 * with a one-pixel minimum width. Only the most recently added range is watched for Duration
 * changes, which resize its rectangle in place.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System;
using System.Windows.Controls;
using System.Windows.Shapes;
using Shared;
using Timeline.ViewModel;

namespace TimelineViews
{
    /// <summary>
    /// Default implementation of <see cref="ITimelineRectangleViewModel"/>
    /// </summary>
    class TimelineRectangleViewModel : ViewModelBase, ITimelineRectangleViewModel
    {
        private double inWidth;
        private DateTime inFrom;
        private DateTime inTo;
        private IReadOnlyObservableList<ITimeRangeViewModel> inRanges;

        private IReadOnlyObservableList<Rectangle> inRectangles;
        private readonly ObservableList<Rectangle> inRectangleLst;
        private const double height = 10;
        /// <summary>
        /// Holds To minus From and is updated only when From or To change.
        /// </summary>
        private TimeSpan timeRange;
        /// <summary>
        /// The time one pixel covers; ranges shorter than this get no rectangle.
        /// </summary>
        private TimeSpan timeCoverage;
        /// <summary>
        /// The last range passed to AddRange and its rectangle, which may be null; only this range
        /// has OnTimeRangeChanged attached.
        /// </summary>
        private ITimeRangeViewModel currentRange;
        private Rectangle currentRectangle;

        /// <summary>
        /// Timeline width
        /// </summary>
        public double Width
        {
            get { return inWidth; }
            set
            {
                if (inWidth != value)
                {
                    inWidth = value;
                    OnPropertyChanged(nameof(Width));
                }
            }
        }

        /// <summary>
        /// The start time to show
        /// </summary>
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

        /// <summary>
        /// the end time to show
        /// </summary>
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

        /// <summary>
        /// Ranges to visualise
        /// </summary>
        public IReadOnlyObservableList<ITimeRangeViewModel> TimeRanges
        {
            get { return inRanges; }
            set
            {
                // The handler moves from the old list to the new one, so a replaced list no longer
                // feeds rectangles.
                if (!ReferenceEquals(inRanges, value))
                {
                    if (inRanges != null)
                    {
                        inRanges.CollectionChanged -= InRangesCollectionChanged;
                    }
                    inRanges = value;
                    if (inRanges != null)
                    {
                        inRanges.CollectionChanged += InRangesCollectionChanged;
                    }
                    OnPropertyChanged(nameof(TimeRanges));
                }
            }
        }

        /// <summary>
        /// Generated rectangles
        /// </summary>
        public IReadOnlyObservableList<Rectangle> Rectangles
        {
            get { return inRectangles; }
            private set { inRectangles = value; }
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public TimelineRectangleViewModel()
        {
            inRectangleLst = new ObservableList<Rectangle>();
            Rectangles = new ReadOnlyObservableList<Rectangle, ObservableList<Rectangle>>(inRectangleLst);
            PropertyChanged += OnVisualPropertyChanged;
        }

        private void OnVisualPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var visualPropertyChanged = false;
            if (e.PropertyName == nameof(TimeRanges))
            {
                visualPropertyChanged = true;
            }
            else if (e.PropertyName == nameof(From) || e.PropertyName == nameof(To))
            {
                timeRange = To - From;
                visualPropertyChanged = true;
            }
            else if (e.PropertyName == nameof(Width))
            {
                visualPropertyChanged = true;
            }
            if (visualPropertyChanged)
            {
                // Example: From 08:00 and To 16:00 give 28,800 seconds; at Width 800 each pixel
                // covers 36 seconds.
                timeCoverage = TimeSpan.FromTicks((long)(timeRange.Ticks / Width));

                var lst = this.TimeRanges;
                // Existing rectangles are dropped and every range passes through AddRange again,
                // which leaves the last range as currentRange.
                inRectangleLst.Clear();
                if (lst != null)
                {
                    foreach (var item in lst)
                    {
                        AddRange(item);
                    }
                }
            }
        }

        private void AddRange(ITimeRangeViewModel range)
        {
            var item = CreateRect(range);
            if (item != null)
                inRectangleLst.Add(item);
            // Each call moves the Duration handler to the new range, so earlier ranges stop being
            // watched.
            if (currentRange != null)
            {
                currentRange.PropertyChanged -= OnTimeRangeChanged;
            }
            currentRange = range;
            currentRectangle = item;
            if (currentRange != null)
            {
                currentRange.PropertyChanged += OnTimeRangeChanged;
            }
        }

        private void OnTimeRangeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is ITimeRangeViewModel range && e.PropertyName == nameof(ITimeRangeViewModel.Duration))
            {
                var item = currentRectangle;
                if (item != null)
                {
                    // Resizes only the width; the left edge stays put, and the rectangle is kept
                    // even if the duration falls below timeCoverage.
                    item.Width = Math.Max(timeRange.Ticks != 0 ? range.Duration.Ticks * Width / timeRange.Ticks : 0, 1.0);
                }
                else
                {
                    // A range first skipped as too short gets its rectangle once its duration
                    // reaches timeCoverage.
                    item = CreateRect(range);
                    if (item != null)
                        inRectangleLst.Add(item);
                    currentRectangle = item;
                }
            }
        }

        private Rectangle CreateRect(ITimeRangeViewModel range)
        {
            Rectangle rect = null;
            if (range.Duration >= timeCoverage)
            {
                rect = new Rectangle();
                var width = 0.0;
                if (timeRange.Ticks != 0)
                {
                    // Continuing the 8-hour, 800-pixel example: a one-hour range gets 3,600 /
                    // 28,800 × 800 = 100 pixels.
                    width = range.Duration.Ticks * Width / timeRange.Ticks;
                }
                const double minWidth = 1.0;
                if (width < minWidth)
                    width = minWidth;
                rect.Width = width;
                rect.Height = height;
                rect.StrokeThickness = 0.5;
                rect.Stroke = Brushes.Black;
                rect.Fill = CreateFill();
                // In the same example, a range starting at 09:00 lands 100 pixels from the left;
                // the offset is measured from From and is not clipped to the visible span.
                var left = (range.Start - From).Ticks * Width / timeRange.Ticks;
                Canvas.SetLeft(rect, left);
            }
            return rect;
        }

        /// <summary>
        /// Builds a new brush for each rectangle: a vertical gradient from light blue at the top to
        /// blue at the bottom, in coordinates relative to the rectangle.
        /// </summary>
        private Brush CreateFill()
        {
            var brush = new LinearGradientBrush();
            brush.GradientStops.Add(new GradientStop(Colors.LightBlue, 0.0));
            brush.GradientStops.Add(new GradientStop(Colors.Blue, 1.0));
            brush.StartPoint = new Point(0, 0);
            brush.EndPoint = new Point(0, 1);
            return brush;
        }

        private void InRangesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled; removals, moves and resets leave the current rectangles
            // in place until the next rebuild.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    foreach (ITimeRangeViewModel item in e.NewItems)
                    {
                        AddRange(item);
                    }
                }
            }
        }
    }
}
