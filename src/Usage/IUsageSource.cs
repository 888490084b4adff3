/*
 * Read-only observable list of window information entries.
 */
namespace Usage
{
    interface IUsageSource
    {
        IReadOnlyObservableList<Windows.WindowInfo> Items { get; }
    }
}
