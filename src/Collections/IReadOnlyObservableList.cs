/*
 * Combines a read-only indexed list with collection change notifications, adding no members.
 */
using System.Collections.Specialized;

namespace System.Collections.Generic
{
    interface IReadOnlyObservableList<T> : IReadOnlyList<T>, INotifyCollectionChanged
    {
    }
}
