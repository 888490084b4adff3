/*
 * Interface without members that serves only to tag implementing classes.
 */
namespace Timeline.ViewModel
{
	interface IWindowViewModel
	{
	}
}
