/*
 * No members are declared; implementing types need supply nothing for it.
 */
namespace Timeline.ViewModel
{
	interface ITimelineToolTipViewModel
	{
	}
}
