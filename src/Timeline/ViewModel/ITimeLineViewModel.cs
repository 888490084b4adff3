/*
 * Declares no members; a class may implement it as a marker.
 */
namespace Timeline.ViewModel
{
	interface ITimeLineViewModel
	{
	}
}
