/*
 * Member-less interface that types can implement as a plain marker.
 */
namespace Timeline.ViewModel
{
	interface IAppViewModel
	{
	}
}
