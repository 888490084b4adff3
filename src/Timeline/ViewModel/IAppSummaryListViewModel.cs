/*
 * Contract for a list of app summaries plus their total elapsed time.
 */
using System;

namespace Timeline.ViewModel
{
	interface IAppSummaryListViewModel
	{
		IReadOnlyObservableList<IAppSummaryViewModel> Items { get; }
		TimeSpan TotalElapsedTime { get; }
	}
}
