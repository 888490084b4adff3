/*
 * Exposes the summary service's item list and follows its total elapsed time through change
 * notifications.
 */
using System;
using System.ComponentModel.Composition;
using Summaries;

namespace Timeline.ViewModel
{
	[Export(typeof(IAppSummaryListViewModel))]
	class AppSummaryListViewModel : BasePropertyChanged, IAppSummaryListViewModel
	{
		private IReadOnlyObservableList<IAppSummaryViewModel> _items;
		private TimeSpan _totalElapsedTime;

		public IReadOnlyObservableList<IAppSummaryViewModel> Items { get { return _items; } private set { _items = value; } }
		public TimeSpan TotalElapsedTime { get { return _totalElapsedTime; } private set { if (_totalElapsedTime != value) { _totalElapsedTime = value; OnPropertyChanged("TotalElapsedTime"); } } }

		[ImportingConstructor]
		public AppSummaryListViewModel([Import] ISummaryViewModel service)
		{
			Items = service.Items;
			// TotalElapsedTime is copied only on notification, so it stays zero until the service
			// first reports it; Items is taken once and never re-read.
			service.PropertyChanged += (o, e) => { if (e.PropertyName == "TotalElapsedTime") this.TotalElapsedTime = service.TotalElapsedTime; };
		}
	}
}
