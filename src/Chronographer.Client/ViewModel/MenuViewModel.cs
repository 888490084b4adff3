/*
 * A menu view model, exported through MEF, whose items come from the imported menu provider. The
 * provider's Items is read once, in the constructor.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Timeline.ViewModel;

namespace Menu
{
    [Export(typeof(IMenuViewModel))]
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

        [ImportingConstructor]
        public MenuViewModel([Import] Menus.IMenuProvider menuProvider)
        {
            // The same enumerable is kept, so whatever the provider's collection holds is what
            // gets enumerated.
            Items = menuProvider.Items;
        }
    }
}
