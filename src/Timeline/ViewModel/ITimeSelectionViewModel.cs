/*
 * Member-less interface; startup resolves its single export by this type too.
 */
namespace Timeline.ViewModel
{
	interface ITimeSelectionViewModel
	{
	}
}
