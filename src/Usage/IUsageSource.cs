namespace Usage
{
    interface IUsageSource
    {
        IReadOnlyObservableList<Windows2.WindowInfo> Items { get; }
    }
}
