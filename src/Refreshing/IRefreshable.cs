/*
 * Anything that can be asked to refresh itself.
 */
namespace Refreshing
{
    interface IRefreshable
    {
        void Refresh();
    }
}
