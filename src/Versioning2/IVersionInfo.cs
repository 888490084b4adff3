namespace Versioning2
{
    interface IVersionInfo
    {
        string GetFormattedVersion();
    }
}
