using System.Collections.Generic;
using Timeline.ViewModel;

namespace Menus2
{
    interface IMenuProvider
    {
        IEnumerable<IMenuItemViewModel> Items { get; }
    }
}
