/*
 * Checks the menu of the composed program: its top headers, each submenu's items in order, and
 * that the checkable items under Windows stay in step with the dock manager's open documents. Each
 * test starts the program in a fresh folder and reads its parts from the container.
 */
using System.Linq;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuListsItsItemsInOrderWithOneItemPerDocument()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var menu = program.Get<IMenuViewModel>().Items.ToList();
                Assert.Equal(new[] { "File", "Windows", "Edit", "Help" }, menu.Select(item => item.Header));
                Assert.Equal(new[] { "Export", "Exit" }, menu[0].Items.Select(item => item.Header));
                Assert.Equal(new[] { "Export", "Category Definitions" }, menu[1].Items.Select(item => item.Header));
                // Every item under Windows can be ticked, and the second test ties those ticks to
                // documents being open.
                Assert.All(menu[1].Items, item => Assert.True(item.IsCheckable));
                Assert.Equal(new[] { "Settings..." }, menu[2].Items.Select(item => item.Header));
                Assert.Equal(new[] { "Go To Chronographer Website", "Update Check...", "Chronographer Manual..." }, menu[3].Items.Select(item => item.Header));
            }
        }

        [Fact]
        public void CheckingADocumentsItemOpensItAndClosingItUnchecksTheItem()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var menu = program.Get<IMenuViewModel>().Items.ToList();
                var documents = program.Get<IDockManagerViewModel>().Documents;
                Assert.Empty(documents);

                // Ticking File > Export is what opens the export document, and the matching item
                // under Windows gets ticked too.
                menu[0].Items[0].IsChecked = true;

                var export = Assert.Single(documents);
                Assert.Same(program.Get<ICsvExportViewModel>(), export);
                Assert.True(menu[1].Items[0].IsChecked);

                // The document is closed through its own command, not the menu, yet both menu
                // items must still untick.
                export.CloseCommand.Execute(null);

                Assert.Empty(documents);
                Assert.False(menu[0].Items[0].IsChecked);
                Assert.False(menu[1].Items[0].IsChecked);
            }
        }
    }
}
