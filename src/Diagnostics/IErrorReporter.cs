/*
 * Single entry point for recording an exception as an error.
 */
using System;

namespace Diagnostics
{
    interface IErrorReporter
    {
        void LogError(Exception exception);
    }
}
