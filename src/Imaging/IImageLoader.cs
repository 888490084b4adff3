/*
 * Loads a WPF image source for a file path.
 */
using System.Windows.Media;

namespace Imaging
{
    interface IImageLoader
    {
        ImageSource LoadImageForPath(string path);
    }
}
