/*
 * Builds a MEF composition container from the given catalog and drives startup in a fixed order.
 * The database is initialized first. Next the parts the views show are resolved into Resources by
 * name. Then the activity monitor loads, and last every exported initializable runs.
 */
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Timeline.ViewModel;

namespace Timeline
{
    /// <summary>
    /// Composes the program's parts, creates those the views show, then loads and starts them.
    /// </summary>
    class Bootstrapper
    {
        public CompositionContainer Container { get; }

        /// <summary>
        /// The parts the views show, by the name of the resource they take
        /// </summary>
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

        public Bootstrapper(ComposablePartCatalog catalog)
        {
            Container = new CompositionContainer(catalog);
            Container.GetExportedValue<Persistence.IDatabase>().Init();
            // GetExportedValue throws unless exactly one export matches, so each contract resolved
            // here needs a single part in the catalog.
            Resources["Menu"] = Container.GetExportedValue<IMenuViewModel>();
            Resources["Timeline"] = Container.GetExportedValue<Timelines.ITimelineViewModel>();
            Resources["Summary"] = Container.GetExportedValue<IAppSummaryListViewModel>();
            Resources["DockManager"] = Container.GetExportedValue<IDockManagerViewModel>();
            Resources["Version"] = Container.GetExportedValue<IVersionViewModel>();
            Resources["Preferences"] = Container.GetExportedValue<Preferences.IPreferences>();
            Resources["TimeRuler"] = Container.GetExportedValue<ITimeRulerViewModel>();
            Resources["TimeSelection"] = Container.GetExportedValue<ITimeSelectionViewModel>();
            Container.GetExportedValue<Monitoring.IActivityMonitor>().Load();
            // GetExportedValues returns every matching export, possibly none.
            foreach (var initializable in Container.GetExportedValues<global::Startup.IInitializable>())
                initializable.Initialize();
        }
    }
}
