/*
 * A notifying time span given by its start moment and its duration.
 */
using System;
using System.ComponentModel;

namespace Timeline.ViewModel
{
	interface ITimeRangeViewModel : INotifyPropertyChanged
	{
		DateTime Start { get; }
		TimeSpan Duration { get; }
	}
}
