/*
 * Builds WPF path geometry for a set of time ranges. Each range's start and end are placed on the
 * x axis in proportion to their offset inside a window that begins at a reference time and lasts a
 * given duration. Each range becomes a move-to, a horizontal line to its end and a relative
 * vertical line of fixed thickness 10. All of them are written as one path markup text, which is
 * then parsed into a Geometry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Media;
using Timeline.ViewModel;

namespace Charts
{
    class ScaledRangeGeometry
        : Geometry.ITimelineGeometryBuilder
    {
        /// <summary>
        /// Numbers are written with the decimal separator stored in the resources instead of the
        /// current culture's, so the path text does not vary by locale.
        /// </summary>
        private static readonly NumberFormatInfo NumberFormat = new NumberFormatInfo() { NumberDecimalSeparator = Timeline.StringResources.GetString(10400) };
        private double thickness = 10d;

        /// <summary>
        /// Offsets before the reference time clamp to zero and those past the window clamp to its
        /// duration, which keeps every coordinate within the axis.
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
        internal double GetScaledOffset(DateTime itemStart, TimeSpan totalDuration, double minimumThickness, DateTime relativeTo)
        {
            // A start 30 minutes after the reference time, in a two-hour window scaled to 200,
            // gives 0.25 × 200 = 50. A zero-length window divides by zero ticks as doubles and
            // gives NaN or infinity.
            return (double)ClampToDuration(itemStart, totalDuration, relativeTo).Ticks / totalDuration.Ticks * minimumThickness;
        }
        internal string FormatNumber(double value)
        {
            return value.ToString(NumberFormat);
        }
        public string BuildPathData(
            IEnumerable<ITimeRangeViewModel> timeRanges,
            double width, TimeSpan totalDuration, double minimumThickness, DateTime relativeTo)
        {
            System.Text.StringBuilder rv = new System.Text.StringBuilder();

            foreach (ITimeRangeViewModel item in timeRanges)
            {
                double start = GetScaledOffset(item.Start, totalDuration, minimumThickness, relativeTo);
                double end = GetScaledOffset(item.Start + item.Duration, totalDuration, minimumThickness, relativeTo);

                // The y coordinate is the width argument. Each range runs from x = start to x =
                // end at that height, then moves thickness units vertically relative to that
                // point.
                rv.AppendFormat("M {0} {1} H {2} v {3} ", FormatNumber(start), FormatNumber(width), FormatNumber(end), FormatNumber(thickness));
            }
            return rv.ToString();
        }
        public System.Windows.Media.Geometry Convert(
            IEnumerable<ITimeRangeViewModel> timeRanges,
            double width, TimeSpan totalDuration, double minimumThickness, DateTime relativeTo)
        {
            return System.Windows.Media.Geometry.Parse(BuildPathData(timeRanges, width, totalDuration, minimumThickness, relativeTo));
        }
    }
}
