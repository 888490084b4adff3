/*
 * Four unsigned edge coordinates of a rectangle, laid out in declaration order.
 */
namespace Native
{
    struct NativeRect
    {
        public uint Left;
        public uint Top;
        public uint Right;
        public uint Bottom;
    }
}
