/*
 * Contract for one application's summary: name, path, time, rate, icon, its windows and a settable
 * expanded flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Timeline.ViewModel
{
	interface IAppSummaryViewModel
	{
		String Name { get; }
		String FilePath { get; }
		TimeSpan Time { get; }
		ReadOnlyCollection<IWindowSummaryViewModel> Windows { get; }
		Double Rate { get; }
		ImageSource Icon { get; }
		Boolean IsExpanded { get; set; }
	}
}
