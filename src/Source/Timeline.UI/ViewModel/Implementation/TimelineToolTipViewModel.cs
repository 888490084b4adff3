/*
 * Holds a time and an image for a timeline tooltip and formats both for the debugger display,
 * printing (null) when no image is set.
 */
using System;
using System.Diagnostics;
using System.Windows.Media;
using Timeline.ViewModel;

namespace ToolTips
{
    /// <summary>
    /// Default implementation of <see cref="ITimelineToolTipViewModel"/>
    /// </summary>
    [DebuggerDisplay("{ToDebugString()}")]
    class TimelineToolTipViewModel : ITimelineToolTipViewModel
    {
        public DateTime Time { get; set; }
        public ImageSource Image { get; set; }

        public string ToDebugString()
        {
            return $"Time: {Time}, Image: {(Image == null ? "(null)" : Image.ToString())}";
        }
    }
}
