/*
 * Hooks one property-changed handler to every item of a collection that supports property
 * notification. Any change to the collection, of whatever kind, unhooks all the items observed so
 * far and hooks the current ones again. Removed items stop reporting, and added ones start.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Linq;

namespace System.ComponentModel
{
    /// <summary>
    /// Hands the property changes of every item of a collection to one handler, items added later included.
    /// </summary>
    class PropertyChangeNotifier
    {
        private readonly IEnumerable inCollection;
        private readonly PropertyChangedEventHandler inHandler;
        private readonly List<INotifyPropertyChanged> inObserved = new List<INotifyPropertyChanged>();

        public PropertyChangeNotifier(INotifyCollectionChanged collection, PropertyChangedEventHandler handler)
        {
            inCollection = (IEnumerable)collection;
            inHandler = handler;
            collection.CollectionChanged += (sender, e) => Observe();
            Observe();
        }

        private void Observe()
        {
            // Unhooking before the list is cleared keeps removed items from still calling the
            // handler.
            foreach (var item in inObserved)
                item.PropertyChanged -= inHandler;
            inObserved.Clear();
            foreach (var item in inCollection.OfType<INotifyPropertyChanged>())
            {
                item.PropertyChanged += inHandler;
                inObserved.Add(item);
            }
        }
    }
}
