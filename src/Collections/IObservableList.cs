/*
 * Combines a mutable indexed list with collection change notifications, adding no members.
 */
using System.Collections.Specialized;

namespace System.Collections.Generic
{
    interface IObservableList<T> : IList<T>, INotifyCollectionChanged
    {
    }
}
