/*
 * Interface with no members, so implementing it adds no obligations.
 */
namespace Timeline.ViewModel
{
	interface IItemViewModel
	{
	}
}
