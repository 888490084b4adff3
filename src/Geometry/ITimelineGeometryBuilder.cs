/*
 * Turns a set of time ranges into a WPF Geometry, given the drawing width and height plus a start
 * time and a time span.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Timeline.ViewModel;

namespace Geometry
{
    interface ITimelineGeometryBuilder
    {
        System.Windows.Media.Geometry Convert(IEnumerable<ITimeRangeViewModel> timeRanges, double width, TimeSpan timeSpan, double height, DateTime startTime);
    }
}
