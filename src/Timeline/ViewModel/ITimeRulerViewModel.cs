/*
 * Member-less interface; startup resolves its single export by this type.
 */
namespace Timeline.ViewModel
{
	interface ITimeRulerViewModel
	{
	}
}
