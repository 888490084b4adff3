/*
 * Groups a window's size, outer and client rectangles, style and extended style flags, status,
 * border sizes, window type atom and creator version in a fixed sequential field order.
 */
using Native;

namespace WindowState
{
    struct WindowStateInfo
    {
        private uint size;
        private NativeRect windowRect;
        private NativeRect clientRect;
        private uint style;
        private uint exStyle;
        private uint windowStatus;
        private uint windowBordersX;
        private uint windowBordersY;
        private ushort atomWindowType;
        private ushort creatorVersion;
    }
}
