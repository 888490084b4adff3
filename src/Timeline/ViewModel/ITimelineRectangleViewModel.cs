/*
 * Empty interface, giving implementers a shared type and no required members.
 */
namespace Timeline.ViewModel
{
	interface ITimelineRectangleViewModel
	{
	}
}
