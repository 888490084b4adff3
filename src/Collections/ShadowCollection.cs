/*
 * Keeps a read-only list of mapped items in step with a source collection, which must also
 * enumerate as TSource items or the casts throw. The constructor fills the private list from the
 * source's current items and then subscribes. Each later source change is replayed on the private
 * list, and its notifications pass out through the read-only base.
 */
using System.Collections.Specialized;

namespace System.Collections.Generic
{
    /// <summary>
    /// Read-only observable list holding the mapped items of a source collection, kept in step with it.
    /// </summary>
    class ShadowCollection<TSource, TTarget> : ReadOnlyObservableList<TTarget, ObservableList<TTarget>>
    {
        private readonly ObservableList<TTarget> inItems;
        private readonly Func<TSource, TTarget> inMap;

        public ShadowCollection(INotifyCollectionChanged source, Func<TSource, TTarget> map)
            : this(source, map, new ObservableList<TTarget>())
        {
        }

        private ShadowCollection(INotifyCollectionChanged source, Func<TSource, TTarget> map, ObservableList<TTarget> items)
            : base(items)
        {
            inItems = items;
            inMap = map;
            Fill((IEnumerable<TSource>)source);
            source.CollectionChanged += OnSourceChanged;
        }

        private void Fill(IEnumerable<TSource> source)
        {
            foreach (var item in source)
                inItems.Add(inMap(item));
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    var index = e.NewStartingIndex;
                    foreach (TSource item in e.NewItems)
                        inItems.Insert(index++, inMap(item));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Each removal shifts the later items down, so removing at one start index
                    // OldItems.Count times drops the whole run; start 2 with count 3 removes old
                    // positions 2, 3 and 4.
                    for (var i = 0; i < e.OldItems.Count; i++)
                        inItems.RemoveAt(e.OldStartingIndex);
                    break;
                default:
                    // Replace, Move and Reset are rebuilt in full by mapping every item of the
                    // sender again.
                    inItems.Clear();
                    Fill((IEnumerable<TSource>)sender);
                    break;
            }
        }
    }
}
