/*
 * Empty interface; implementing it requires no members of a class.
 */
namespace Timeline.ViewModel
{
	interface IAppListViewModel
	{
	}
}
