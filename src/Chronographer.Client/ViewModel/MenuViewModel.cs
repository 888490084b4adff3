using System.Collections.Generic;
using Timeline.ViewModel;

namespace Menu
{
    class MenuViewModel : IMenuViewModel
    {
        private IEnumerable<IMenuItemViewModel> items;

        public IEnumerable<IMenuItemViewModel> Items
        {
            get
            {
                return items;
            }
            private set
            {
                items = value;
            }
        }
    }
}
