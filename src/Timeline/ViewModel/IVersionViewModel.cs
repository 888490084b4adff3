/*
 * View model that exposes only a version string.
 */
using System;

namespace Timeline.ViewModel
{
    interface IVersionViewModel
    {
        string Version { get; }
    }
}
