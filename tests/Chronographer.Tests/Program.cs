using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chronographer.Tests
{
    /// <summary>
    /// Starts the program's parts as the program does, with its data folder and update site in a folder of the test's own.
    /// </summary>
    static class Program
    {
        public static string NewFolder()
        {
            // A new folder on each call gives every test an empty database and empty settings.
            var folder = Path.Combine(Path.GetTempPath(), "chronographer-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The environment variables and the synchronization context are process-wide, which is why
        /// test parallelization is disabled for the assembly.
        /// </summary>
        public static CompositionContainer Start(string folder)
        {
            SynchronizationContext.SetSynchronizationContext(new DispatcherStandIn());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            // The update site is the test folder, so an UpdateSettings.xml written there is the
            // file the check reads.
            Environment.SetEnvironmentVariable("CHRONOGRAPHER_UPDATE_SITE", folder);
            return new Timeline.Bootstrapper(new TypeCatalog(LoadableTypes())).Container;
        }

        public static T Get<T>(this CompositionContainer program)
        {
            return program.GetExportedValue<T>();
        }

        static Type[] LoadableTypes()
        {
            try
            {
                return typeof(Timeline.Bootstrapper).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types that fail to load are null in this array; the rest still make up the
                // catalog.
                return e.Types.Where(type => type != null).ToArray();
            }
        }
    }

    /// <summary>
    /// Stands in for the WPF dispatcher: runs what is posted to it at once, and lets go of what needs WPF (the icons), which is not here.
    /// </summary>
    class DispatcherStandIn : SynchronizationContext
    {
        /// <summary>
        /// A post runs on the caller's thread before Post returns. Any failure other than a missing
        /// PresentationCore reaches the caller.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state)
        {
            try
            {
                callback(state);
            }
            catch (FileNotFoundException e) when (e.FileName.StartsWith("PresentationCore"))
            {
            }
        }
    }
}
