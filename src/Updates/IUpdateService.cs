/*
 * Change-notifying update service: an async availability check, an availability flag, the current
 * version and a call to get the update.
 */
using System;
using System.Threading.Tasks;

namespace Updates
{
    interface IUpdateService : System.ComponentModel.INotifyPropertyChanged
    {
        Task<bool> CheckIsUpdateAvailable();

        bool IsUpdateAvailable { get; }

        Version CurrentVersion { get; }

        void GetUpdate();
    }
}
