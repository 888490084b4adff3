/*
 * Marks a component that needs an explicit Initialize call.
 */
namespace Startup
{
    interface IInitializable
    {
        void Initialize();
    }
}
