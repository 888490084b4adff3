using System;

namespace VersionFormatting
{
    interface IVersionFormatter
    {
        string GetUpdateUrl();

        string GetVersionLabel(Version version);
    }
}
