/*
 * Dock window state: optional from and to dates, file path, button text.
 */
using System;

namespace Timeline.ViewModel
{
	interface ICsvExportViewModel : IDockWindowViewModel
	{
		DateTime? From { get; set; }
		DateTime? To { get; set; }
		String FilePath { get; set; }
		String ButtonText { get; set; }
	}
}
