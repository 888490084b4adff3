/*
 * A generic event arguments type that adds no members to EventArgs.
 */
namespace System
{
    class EventArgs<T> : EventArgs
    {
    }
}
