/*
 * Turns time ranges into WPF path geometry by placing each range's clamped start and end along a
 * given length, in proportion to their offset inside a window that starts at a reference time. The
 * scaling is split into clamp, ratio and scale steps. Each range's numbers are written into a path
 * pattern taken from the string resources, and the joined text is parsed into a Geometry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Media;
using Timeline.ViewModel;

namespace Geometry
{
    class RangeGeometry
        : ITimelineGeometryBuilder
    {
        private static readonly NumberFormatInfo NumberFormat = new NumberFormatInfo() { NumberDecimalSeparator = Timeline.StringResources.GetString(10400) };

        /// <summary>
        /// The offset is clamped into the window, divided by the window's length and multiplied by
        /// length. For example, 90 minutes into a six-hour window over 600 units gives 0.25 × 600 =
        /// 150.
        /// </summary>
        internal double GetScaledLength(DateTime itemStart, TimeSpan totalDuration, double length, DateTime relativeTo)
        {
            TimeSpan offset = ClampToDuration(itemStart, totalDuration, relativeTo);
            double ratio = GetRatio(offset, totalDuration);
            return Scale(ratio, length);
        }
        internal double GetRatio(TimeSpan offset, TimeSpan totalDuration)
        {
            // Tick counts are divided as doubles, so a zero-length window gives NaN or infinity
            // instead of throwing.
            return (double)offset.Ticks / totalDuration.Ticks;
        }
        internal double Scale(double ratio, double length)
        {
            return ratio * length;
        }
        internal string FormatNumber(double value)
        {
            return value.ToString(NumberFormat);
        }
        /// <summary>
        /// Times before the reference clamp to zero and times after the window's end clamp to the
        /// full duration, so a range crossing an edge is cut there.
        /// </summary>
        internal TimeSpan ClampToDuration(DateTime itemStart, TimeSpan totalDuration, DateTime relativeTo)
        {
            TimeSpan offset = itemStart - relativeTo;
            if (offset.Ticks < 0L)
            {
                offset = TimeSpan.Zero;
            }
            else if (offset > totalDuration)
            {
                offset = totalDuration;
            }
            return offset;
        }
        public string BuildPathData(
            IEnumerable<ITimeRangeViewModel> timeRanges,
            double width, TimeSpan totalDuration, double length, DateTime relativeTo)
        {
            StringBuilder rv = new StringBuilder();

            foreach (ITimeRangeViewModel item in timeRanges)
            {
                double start = GetScaledLength(item.Start, totalDuration, length, relativeTo);
                // The end is clamped separately from the start, so a range lying wholly outside
                // the window collapses to zero length at one edge.
                double end = GetScaledLength(item.Start + item.Duration, totalDuration, length, relativeTo);

                // The resource pattern receives start, width and end in that order, each formatted
                // with the resource-defined decimal separator.
                rv.AppendFormat(Timeline.StringResources.GetString(10406), FormatNumber(start), FormatNumber(width), FormatNumber(end));
            }
            return rv.ToString();
        }
        public System.Windows.Media.Geometry Convert(
            IEnumerable<ITimeRangeViewModel> timeRanges,
            double width, TimeSpan totalDuration, double length, DateTime relativeTo)
        {
            return System.Windows.Media.Geometry.Parse(BuildPathData(timeRanges, width, totalDuration, length, relativeTo));
        }
    }
}
