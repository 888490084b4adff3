/*
 * Declares an interface without members, usable only as a type marker.
 */
namespace Timeline.ViewModel
{
	interface ICategoryItemViewModel
	{
	}
}
