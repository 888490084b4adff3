/*
 * Abstract notifying base whose subclasses supply an observable, read-only list of time ranges.
 */
using System;

namespace Timeline.ViewModel
{
	abstract class ItemViewModel : BasePropertyChanged
	{
		public abstract IReadOnlyObservableList<ITimeRangeViewModel> TimeRanges { get; protected set; }
	}
}
