using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace System.Collections.Generic
{
    /// <summary>
    /// Observable list that raises its changes on the context it was created on, so it may change from any thread.
    /// </summary>
    class SafeObservableList<T> : ObservableList<T>
    {
        private readonly SynchronizationContext inContext = SynchronizationContext.Current;

        public SafeObservableList()
        {
        }

        public SafeObservableList(IEnumerable<T> items) : base(items)
        {
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            RaiseOnContext(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            RaiseOnContext(() => base.OnPropertyChanged(e));
        }

        private void RaiseOnContext(Action raise)
        {
            if (inContext == null || inContext == SynchronizationContext.Current)
                raise();
            else
                inContext.Send(state => raise(), null);
        }
    }
}
