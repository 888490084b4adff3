namespace Versioning
{
    interface IVersionInfo
    {
        string GetFormattedVersion();
    }
}
