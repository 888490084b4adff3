/*
 * Pairs a version with a caption, and the caption can be reached only through its get and set
 * methods.
 */
using System;

namespace Versioning
{
    class AppInfo
    {
        private string caption;
        public System.Version Version { get; set; }
        public string GetCaption()
        {
            return caption;
        }
        public void SetCaption(string value)
        {
            caption = value;
        }
    }
}
