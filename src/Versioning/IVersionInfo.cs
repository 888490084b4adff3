/*
 * Supplies the path of the local data folder.
 */
namespace Versioning
{
    interface IVersionInfo
    {
        string GetLocalDataPath();
    }
}
