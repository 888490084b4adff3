/*
 * Returns the foreground process and also gives back its window title and handle through out
 * parameters.
 */
using System;
using System.Diagnostics;

namespace Windows
{
    interface IForegroundWindowInfo
    {
        Process GetForegroundProcess(out string windowTitle, out IntPtr handle);
    }
}
