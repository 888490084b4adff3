/*
 * Filter that can be toggled on or off, reset, and asked to format a start-to-end time range as
 * text.
 */
namespace Filtering
{
    interface IFilter
    {
        bool IsEnabled { get; set; }

        void Reset();

        string FormatRange(long startTime, long endTime);
    }
}
