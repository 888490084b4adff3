/*
 * Supplies an enumeration of menu item view models.
 */
using System.Collections.Generic;
using Timeline.ViewModel;

namespace Menus
{
    interface IMenuProvider
    {
        IEnumerable<IMenuItemViewModel> Items { get; }
    }
}
