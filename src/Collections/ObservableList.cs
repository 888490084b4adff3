/*
 * Observable collection usable through both list interfaces. AsReadOnly wraps it in a view that
 * sees its later changes and passes its CollectionChanged events on.
 */
using System.Collections.ObjectModel;

namespace System.Collections.Generic
{
    class ObservableList<T> : ObservableCollection<T>, IObservableList<T>, IReadOnlyObservableList<T>
    {
        public ObservableList()
        {
        }

        public ObservableList(IEnumerable<T> items) : base(items)
        {
        }

        public IReadOnlyObservableList<T> AsReadOnly()
        {
            return new ReadOnlyObservableList<T, ObservableList<T>>(this);
        }
    }
}
