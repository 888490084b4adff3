/*
 * Contract exposing the observable anchorable and document collections of a dock layout.
 */
using System;

namespace Timeline.ViewModel
{
	interface IDockManagerViewModel
	{
		ObservableList<Object> Anchorables { get; }
		ObservableList<IDockWindowViewModel> Documents { get; }
	}
}
