/*
 * Exported as one shared image loader, it turns the icon associated with a file into a frozen WPF
 * image source.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Imaging
{
    /// <summary>
    /// Loads the icon associated with a file.
    /// </summary>
    [Export(typeof(IImageLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class IconService : IImageLoader
    {
        [ImportingConstructor]
        public IconService()
        {
        }

        public ImageSource LoadImageForPath(string path)
        {
            using (var icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
            {
                var image = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                // Freezing makes the image read-only, so threads other than the one that created
                // it can use it.
                image.Freeze();
                return image;
            }
        }
    }
}
