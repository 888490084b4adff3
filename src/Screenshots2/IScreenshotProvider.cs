using System.Windows.Media;

namespace Screenshots2
{
    interface IScreenshotProvider
    {
        ImageSource GetScreenshot(long startTime, long endTime);
    }
}
