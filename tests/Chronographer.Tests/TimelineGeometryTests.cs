/*
 * Checks the range the time ruler derives from its date and times, and the path text the two range
 * geometries build from time ranges.
 */
using System;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class TimelineGeometryTests
    {
        static ITimeRangeViewModel Range(DateTime start, double hours)
        {
            return new TimeRange.TimeRangeViewModel { Start = start, Duration = TimeSpan.FromHours(hours) };
        }

        [Fact]
        public void TimeRulerGivesTheRangeOfTheFromDateAndTimes()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var ruler = (TimeRuler.TimeRulerViewModel)program.Get<ITimeRulerViewModel>();
                // Only FromDate is set: ToDate follows it, and From and To add 08:00 and 17:00 to
                // that day.
                var day = new DateTime(2026, 3, 4);
                ruler.FromDate = day;
                ruler.FromTime = TimeSpan.FromHours(8);
                ruler.ToTime = TimeSpan.FromHours(17);

                Assert.Equal(day, ruler.ToDate);
                Assert.Equal(day.AddHours(8), ruler.From);
                Assert.Equal(day.AddHours(17), ruler.To);
            }
        }

        [Fact]
        public void PathDataScalesRangesAndClampsThemToTheShownSpan()
        {
            var from = new DateTime(2026, 3, 4, 10, 0, 0);
            var ranges = new[] { Range(from.AddHours(1), 1.5), Range(from.AddHours(-1), 2), Range(from.AddHours(9), 3) };

            // A 10-hour span over width 100 gives 10 units an hour. The range at 11:00 for 1.5h
            // maps to 10–25. The one starting an hour before from is cut to 0–10, and the one at
            // 19:00 for 3h is cut at the right edge to 90–100. Each line is drawn at y 5.
            Assert.Equal("M 10 5 H 25 M 0 5 H 10 M 90 5 H 100 ",
                new Geometry.RangeGeometry().BuildPathData(ranges, 5, TimeSpan.FromHours(10), 100, from));
            // At width 10 the same ranges scale to one unit an hour, and this geometry ends each
            // line with a 10-unit vertical step.
            Assert.Equal("M 1 5 H 2.5 v 10 M 0 5 H 1 v 10 M 9 5 H 10 v 10 ",
                new Charts.ScaledRangeGeometry().BuildPathData(ranges, 5, TimeSpan.FromHours(10), 10, from));
        }
    }
}
