/*
 * Returns fixed strings by numeric id; the update-site entry prefers the CHRONOGRAPHER_UPDATE_SITE
 * environment variable over the built-in location, and unknown ids throw.
 */
using System;

namespace Timeline
{
    /// <summary>
    /// The program's string table.
    /// </summary>
    static class StringResources
    {
        public static string GetString(int id)
        {
            switch (id)
            {
                case 10006:
                    // Takes a value, a time span shown as hours:minutes:seconds and a ratio shown
                    // as a percentage with two decimals.
                    return "{0} {1:hh\\:mm\\:ss} {2:P2}";
                case 3326:
                    return Environment.GetEnvironmentVariable("CHRONOGRAPHER_UPDATE_SITE") ?? Paths.AppPathProvider.UpdateMetadataSiteLocation;
                case 10400:
                    return ".";
                case 10406:
                    return "M {0} {1} H {2} ";
                default:
                    throw new ArgumentOutOfRangeException(nameof(id));
            }
        }
    }
}
