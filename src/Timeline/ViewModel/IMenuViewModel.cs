/*
 * Exposes a menu's top-level entries as a read-only enumerable sequence.
 */
namespace Timeline.ViewModel
{
	interface IMenuViewModel
	{
		IEnumerable<IMenuItemViewModel> Items { get; }
	}
}
