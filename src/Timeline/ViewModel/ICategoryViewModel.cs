/*
 * Empty marker interface; it carries a type identity and nothing more.
 */
namespace Timeline.ViewModel
{
	interface ICategoryViewModel
	{
	}
}
