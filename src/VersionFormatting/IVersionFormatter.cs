/*
 * Builds the URL for the update check and the download URL for a given version.
 */
using System;

namespace VersionFormatting
{
    interface IVersionFormatter
    {
        string GetUpdateUrl();

        string GetDownloadUrl(Version version);
    }
}
