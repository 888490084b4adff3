/*
 * Supplies bitmaps: the icon for a window handle, or a captured icon.
 */
using System;

namespace Icons
{
    interface IIconProvider
    {
        System.Drawing.Bitmap GetWindowIcon(IntPtr hWnd);

        System.Drawing.Bitmap CaptureIcon();
    }
}
