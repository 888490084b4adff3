/*
 * Exported through MEF, it gives the data folder as a fixed subfolder of the current user's local
 * application data folder.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using Versioning;

namespace Storage
{
    [Export(typeof(IVersionInfo))]
    class LocalDataPathProvider : IVersionInfo
    {
        public string GetLocalDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BDTimeLogger-data");
        }
    }
}
