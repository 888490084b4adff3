using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace System.Collections.Generic
{
    /// <summary>
    /// Read-only view over an observable list that passes its changes on.
    /// </summary>
    class ReadOnlyObservableList<T, TList> : ReadOnlyCollection<T>, IReadOnlyObservableList<T>
        where TList : IObservableList<T>
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public ReadOnlyObservableList(TList list) : base(list)
        {
            list.CollectionChanged += (sender, e) => CollectionChanged?.Invoke(this, e);
        }
    }
}
