/*
 * Returns a WPF image for a time range given by start and end long values.
 */
using System.Windows.Media;

namespace Screenshots
{
    interface IScreenshotProvider
    {
        ImageSource GetScreenshot(long startTime, long endTime);
    }
}
