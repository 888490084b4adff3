/*
 * Describes a docking layout: observable lists of anchorables and document windows, plus a
 * separate AllDocuments enumeration.
 */
using System.Collections.Generic;
using Timeline.ViewModel;

namespace Docking
{
    interface IDockLayout
    {
        ObservableList<object> Anchorables { get; }

        ObservableList<IDockWindowViewModel> Documents { get; }

        IEnumerable<IDockWindowViewModel> AllDocuments { get; }
    }
}
