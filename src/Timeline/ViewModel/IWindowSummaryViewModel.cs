/*
 * Per-window summary row: a name, a time and a rate value.
 */
using System;

namespace Timeline.ViewModel
{
    interface IWindowSummaryViewModel
    {
        string Name { get; }

        TimeSpan Time { get; }

        double Rate { get; }
    }
}
