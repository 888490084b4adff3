/*
 * Provides the composed services of a time-tracking desktop app. It loads a day's apps and
 * all-time application summaries, sums their time ranges and turns each app's and window's time
 * into a percentage of the combined total. Icon loading is queued through Post. The file also
 * exports activity as CSV, keeps the dock layout's open-document list in step with each document's
 * IsClosed flag and builds the menus, whose checkable Windows items are two-way bound to that same
 * flag. It handles error reporting, the startup update check, the per-user autostart registry
 * entry and category definitions. Most classes are MEF parts with Shared creation, so each
 * exported contract resolves to a single instance per container.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.IO;
using System.Timers;
using System.Data.SQLite;
using CsvHelper;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Microsoft.Win32;
using Timeline.ViewModel;

namespace Timeline.Presentation
{
    /// <summary>
    /// A plain holder for one timeline row. Every setter only stores its value and none calls
    /// OnPropertyChanged, so bindings see only the values present when they first read them.
    /// Category is reached through GetCategory and SetCategory and stays null until SetCategory is
    /// called.
    /// </summary>
    class TimelineItemViewModel : System.BasePropertyChanged, IWindowViewModel, ICategoryItemViewModel, IItemViewModel, ITimeLineViewModel, INotifyPropertyChanged
    {
        string name;
        TimeSpan time;
        bool isForeground;
        double rate;
        IReadOnlyObservableList<ITimeRangeViewModel> timeRanges;
        Brush brush;
        ICategoryViewModel category;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public TimeSpan Time
        {
            get { return time; }
            set { time = value; }
        }

        public bool IsForeground
        {
            get { return isForeground; }
            set { isForeground = value; }
        }

        public double Rate
        {
            get { return rate; }
            set { rate = value; }
        }

        public IReadOnlyObservableList<ITimeRangeViewModel> TimeRanges
        {
            get { return timeRanges; }
            set { timeRanges = value; }
        }

        public Brush Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        public ICategoryViewModel GetCategory()
        {
            return category;
        }

        public void SetCategory(ICategoryViewModel value)
        {
            category = value;
        }
    }
}
namespace Timeline.Loading 
{
    [Export(typeof(Repositories.IAppModelQuery))]
    class AppModelLoaderService : SynchronizationContextObject, Repositories.IAppModelQuery
    {
        /// <summary>
        /// Supplies the day's app models. Each model's TimeRanges and Windows are read and then
        /// written back with Time and Rate.
        /// </summary>
        readonly Persistence.IDatabase database;
        readonly Imaging.IImageLoader imageLoader;

        [ImportingConstructor]
        public AppModelLoaderService([Import] Persistence.IDatabase databaseService, [Import] Imaging.IImageLoader iconService)
        {
            database = databaseService;
            imageLoader = iconService;
        }

        /// <summary>
        /// Returns time as a percentage of total, e.g. 15 minutes of 60 gives 15/60*100 = 25.
        /// Because the division is in double, a zero total yields NaN for a zero time and infinity
        /// otherwise, not an exception.
        /// </summary>
        double GetRate(TimeSpan time, TimeSpan total)
        {
            return time.Ticks / (double)total.Ticks * 100;
        }

        /// <summary>
        /// Works in two passes because a rate needs the day's grand total, which is only known once
        /// every app has been summed. Window rates are divided by that grand total and not by the
        /// owning app's time. For example, app A has 30 minutes with window W at 10, and app B has
        /// 90. The total is then 120, so A gets 25, W about 8.33 and B 75.
        /// </summary>
        public IEnumerable<Apps.AppModel> GetAppModelsByDate(DateTime date)
        {
            var appModels = database.GetAppModelsByDate(date);
            var totalTime = new TimeSpan();
            foreach (var appModel in appModels)
            {
                var appTime = new TimeSpan();
                foreach (var timeRange in appModel.TimeRanges)
                    appTime += timeRange.Duration;
                appModel.Time = appTime;
                totalTime += appTime;
                foreach (var window in appModel.Windows)
                {
                    var windowTime = new TimeSpan();
                    foreach (var windowTimeRange in window.TimeRanges)
                        windowTime += windowTimeRange.Duration;
                    window.Time = windowTime;
                }
                // Icon loading is deferred through Post so the totals are returned first. Any
                // exception from the loader is swallowed, which leaves Icon unset for that app.
                Post(() => { try { appModel.Icon = imageLoader.LoadImageForPath(appModel.FilePath); } catch { } });
            }
            foreach (var appModel in appModels)
            {
                appModel.Rate = GetRate(appModel.Time, totalTime);
                foreach (var window in appModel.Windows)
                    window.Rate = GetRate(window.Time, totalTime);
            }
            return appModels;
        }
    }
}
namespace Timeline.Export 
{
    static class CsvExtensions 
    {
        /// <summary>
        /// Creates or overwrites the file at path as UTF-8 text. It hands the writer to the
        /// exporter and disposes it once WriteCsv returns.
        /// </summary>
        public static void WriteCsvFile(this global::Export.ICsvExporter exporter, string path, CsvHelper.Configuration.CsvConfiguration configuration, IEnumerable<Tracking.ActiveWindowRecord> csvSummaryModels)
        {
            using (var writer = File.CreateText(path))
                exporter.WriteCsv(writer, configuration, csvSummaryModels);
        }
    }
}
namespace Timeline.Export.Csv 
{
    [Export(typeof(global::Export.ICsvExporter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class CsvSummaryExporter : global::Export.ICsvExporter
    {
        [ImportingConstructor]
        public CsvSummaryExporter()
        {
        }

        /// <summary>
        /// Writes a six-column header row, then one row per record in the same column order. Adding
        /// or moving a column means changing both blocks together.
        /// </summary>
        public void WriteCsv(TextWriter textWriter, CsvHelper.Configuration.CsvConfiguration configuration, IEnumerable<Tracking.ActiveWindowRecord> csvSummaryModels)
        {
            // Disposing the CsvWriter at the end of this block flushes any buffered rows to
            // textWriter.
            using (var csvWriter = new CsvWriter(textWriter, configuration))
            {
                csvWriter.WriteField("Application Name");
                csvWriter.WriteField("Executable File Path");
                csvWriter.WriteField("Window Title");
                csvWriter.WriteField("Date");
                csvWriter.WriteField("Duration");
                csvWriter.WriteField("Duration (seconds)");
                csvWriter.NextRecord();
                foreach (var model in csvSummaryModels)
                {
                    csvWriter.WriteField(model.ApplicationName);
                    csvWriter.WriteField(model.ApplicationFilePath);
                    csvWriter.WriteField(model.WindowTitle);
                    // The "O" format is the round-trip ISO 8601 form, so the value keeps its full
                    // precision and any offset or kind marker.
                    csvWriter.WriteField(model.Date.ToString("O"));
                    // Duration is written twice: once as CsvHelper converts the TimeSpan, and once
                    // as fractional total seconds in the next column, e.g. 1 minute 30 seconds
                    // gives 90.
                    csvWriter.WriteField(model.Duration);
                    csvWriter.WriteField(model.Duration.TotalSeconds);
                    csvWriter.NextRecord();
                }
            }
        }
    }
}
namespace Timeline.Docking 
{
    [Export(typeof(global::Docking.IDockLayout))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class DockManagerService : global::Docking.IDockLayout
    {
        /// <summary>
        /// Tool panes. Nothing in this class adds to this list.
        /// </summary>
        readonly ObservableList<object> anchorables;
        /// <summary>
        /// The open subset of AllDocuments, kept current by the IsClosed handlers attached in the
        /// constructor.
        /// </summary>
        readonly ObservableList<IDockWindowViewModel> documents;
        IEnumerable<IDockWindowViewModel> allDocuments;

        public ObservableList<object> Anchorables
        {
            get { return anchorables; }
        }

        public ObservableList<IDockWindowViewModel> Documents
        {
            get { return documents; }
        }

        public IEnumerable<IDockWindowViewModel> AllDocuments
        {
            get { return allDocuments; }
            private set { allDocuments = value; }
        }

        [ImportingConstructor]
        public DockManagerService([Import] ICsvExportViewModel csvExportViewModel, [Import] ICategoryDefinitionListViewModel categoryDefinitionListViewModel)
        {
            anchorables = new ObservableList<object>();
            documents = new ObservableList<IDockWindowViewModel>();
            // This fixed set of two view models is also what the Windows menu iterates, so their
            // order here is the order of the menu items.
            AllDocuments = new IDockWindowViewModel[] { csvExportViewModel, categoryDefinitionListViewModel };
            foreach (var document in AllDocuments)
            {
                if (!document.IsClosed) documents.Add(document);
                // Each IsClosed notification re-reads the flag. Closing removes the document, and
                // reopening appends it at the end, so a reopened document moves behind any that
                // stayed open.
                document.PropertyChanged += (o, e) => { if (e.PropertyName == "IsClosed") { if (document.IsClosed) documents.Remove(document); else documents.Add(document); } };
            }
        }
    }
}
namespace Timeline.Extensions 
{
    static class ActionExtensions
    {
        /// <summary>
        /// Runs the action and returns true if it completed. Any exception is passed to the
        /// reporter and the method returns false, so the caller never sees the exception rethrown.
        /// </summary>
        public static bool TryInvoke(this global::Diagnostics.IErrorReporter reporter, Action action)
        {
            bool succeeded;
            try
            {
                action();
                succeeded = true;
            }
            catch (Exception ex)
            {
                succeeded = false;
                reporter.LogError(ex);
            }
            return succeeded;
        }
    }
}
namespace Timeline.Diagnostics 
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(global::Diagnostics.IErrorReporter))]
    class ErrorReporter : global::Diagnostics.IErrorReporter
    {
        [ImportingConstructor]
        public ErrorReporter()
        {
        }

        public void LogError(Exception exception)
        {
            // Shows a modal message box with "Error:", a newline and the exception's full ToString
            // text, including its type, message and stack trace.
            MessageBox.Show(string.Format("Error:{0}{1}", Environment.NewLine, exception));
        }
    }
}
namespace Timeline.Menus 
{
    [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(global::Menus.IMenuProvider))]
    class MenuItemsProvider : global::Menus.IMenuProvider
    {
        IEnumerable<IMenuItemViewModel> items;
        readonly global::Docking.IDockLayout dockLayout;
        readonly IGoToWebSiteViewModel goToWebSiteViewModel;
        readonly global::Updates.IUpdateService updateService;
        readonly Timeline.ViewModel.ISettingsViewModel settingsViewModel;
        readonly Timeline.ViewModel.ICsvExportViewModel csvExportViewModel;

        /// <summary>
        /// Items is exported under its own type, so other parts can import the finished menu tree
        /// directly.
        /// </summary>
        [Export]
        public IEnumerable<IMenuItemViewModel> Items
        {
            get { return items; }
            private set { items = value; }
        }

        [ImportingConstructor]
        public MenuItemsProvider([Import] global::Docking.IDockLayout dockManagerService, [Import] IGoToWebSiteViewModel goToWebSiteViewModel, [Import] global::Updates.IUpdateService updateService, [Import] Timeline.ViewModel.ISettingsViewModel settingsViewModel, [Import] Timeline.ViewModel.ICsvExportViewModel csvExportViewModel)
        {
            dockLayout = dockManagerService;
            this.goToWebSiteViewModel = goToWebSiteViewModel;
            this.updateService = updateService;
            this.settingsViewModel = settingsViewModel;
            this.csvExportViewModel = csvExportViewModel;
            // The tree is built once, after every dependency above is stored, because the builders
            // read dockLayout and the view models immediately.
            Items = CreateMenuItems();
        }

        IEnumerable<IMenuItemViewModel> CreateMenuItems()
        {
            // Fixes the top-level menu order as File, Windows, Edit, Help.
            return new List<IMenuItemViewModel> { CreateFileMenu(), CreateWindowsMenu(), CreateEditMenu(), CreateHelpMenu() };
        }

        global::Menus.MenuItemViewModel CreateEditMenu()
        {
            return new global::Menus.MenuItemViewModel { Header = "Edit", Items = { CreateSettingsMenuItem() } };
        }

        global::Menus.MenuItemViewModel CreateWindowsMenu()
        {
            var menu = new global::Menus.MenuItemViewModel { Header = "Windows" };
            var menuItems = new List<global::Menus.MenuItemViewModel>();
            // Adds one checkable item per dock document, each bound to that document's IsClosed
            // flag by CreateDockWindowMenuItem.
            foreach (var document in dockLayout.AllDocuments)
            {
                menuItems.Add(CreateDockWindowMenuItem(document));
            }
            menu.Items.AddRange(menuItems);
            return menu;
        }

        global::Menus.MenuItemViewModel CreateSettingsMenuItem()
        {
            return new global::Menus.MenuItemViewModel { Header = "Settings...", Command = new RelayCommand(ShowSettings) };
        }

        global::Menus.MenuItemViewModel CreateCsvExportMenuItem()
        {
            // The CSV export document therefore gets two separate menu items, one under File and
            // one under Windows. Both are bound to the same view model, so checking one changes
            // IsClosed and that updates the other.
            return CreateDockWindowMenuItem(csvExportViewModel);
        }

        global::Menus.MenuItemViewModel CreateFileMenu()
        {
            // Exit ends the process at once with exit code 0 through Environment.Exit.
            return new global::Menus.MenuItemViewModel { Header = "File", Items = { CreateCsvExportMenuItem(), new global::Menus.MenuItemViewModel { Header = "Exit", Command = new RelayCommand(_ => { Environment.Exit(0); }) } } };
        }

        /// <summary>
        /// Binds a checkable menu item to a dock document in both directions. The item starts
        /// checked when the document is open, a change to IsClosed updates IsChecked, and toggling
        /// the item sets IsClosed to the opposite of IsChecked.
        /// </summary>
        global::Menus.MenuItemViewModel CreateDockWindowMenuItem(Timeline.ViewModel.IDockWindowViewModel dockWindowViewModel)
        {
            var menuItemViewModel = new global::Menus.MenuItemViewModel();
            menuItemViewModel.IsCheckable = true;
            menuItemViewModel.Header = dockWindowViewModel.Title;
            menuItemViewModel.IsChecked = !dockWindowViewModel.IsClosed;
            dockWindowViewModel.PropertyChanged += (o, e) => { if (e.PropertyName == "IsClosed") { menuItemViewModel.IsChecked = !dockWindowViewModel.IsClosed; } };
            menuItemViewModel.PropertyChanged += (o, e) => { if (e.PropertyName == "IsChecked") { dockWindowViewModel.IsClosed = !menuItemViewModel.IsChecked; } };
            return menuItemViewModel;
        }

        global::Menus.MenuItemViewModel CreateWebsiteMenuItem()
        {
            return new global::Menus.MenuItemViewModel { Header = "Go To Chronographer Website", Command = goToWebSiteViewModel.GoToWebSiteCommand };
        }

        global::Menus.MenuItemViewModel CreateAboutMenuItem()
        {
            return new global::Menus.MenuItemViewModel { Header = "Chronographer Manual...", Command = new RelayCommand(_ => { new Timeline.AboutWindow { Owner = Application.Current.MainWindow }.ShowDialog(); }) };
        }

        global::Menus.MenuItemViewModel CreateUpdateCheckMenuItem()
        {
            return new global::Menus.MenuItemViewModel { Header = "Update Check...", Command = new RelayCommand(CheckForUpdates) };
        }

        global::Menus.MenuItemViewModel CreateHelpMenu()
        {
            return new global::Menus.MenuItemViewModel { Header = "Help", Items = { CreateWebsiteMenuItem(), CreateUpdateCheckMenuItem(), CreateAboutMenuItem() } };
        }

        /// <summary>
        /// Opens the settings dialog modally, owned by the main window. Both the Cancel and Apply
        /// events of the shared view model simply close it.
        /// </summary>
        void ShowSettings(object parameter)
        {
            var settingsWindow = new Timeline.SettingsWindow { DataContext = settingsViewModel, Owner = Application.Current.MainWindow };
            EventHandler<EventArgs> cancelHandler = (sender, e) => { settingsWindow.Close(); };
            EventHandler<EventArgs> applyHandler = (sender, e) => { settingsWindow.Close(); };
            settingsViewModel.CancelClicked += cancelHandler;
            settingsViewModel.ApplyClicked += applyHandler;
            var dialogResult = settingsWindow.ShowDialog();
            // Any result other than true, including null, makes the view model reset its values.
            if (dialogResult != true)
            {
                settingsViewModel.Reset();
            }
            // The handlers are removed after the dialog returns. Otherwise every later opening
            // would add another pair to the shared view model, and those handlers would close
            // windows that are already gone.
            settingsViewModel.CancelClicked -= cancelHandler;
            settingsViewModel.ApplyClicked -= applyHandler;
        }

        void CheckForUpdates(object parameter)
        {
            // A manual check from the menu ignores the CheckForUpdates preference that the startup
            // checker honours.
            updateService.CheckIsUpdateAvailable();
        }
    }
}
namespace Timeline.Updates 
{
    /// <summary>
    /// Besides the update check, composing this part fills the timeline view model with today's
    /// apps and sets its total. That happens in the constructor, before Initialize is called.
    /// </summary>
    [Export(typeof(global::Startup.IInitializable))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class StartupUpdateChecker : global::Startup.IInitializable
    {
        readonly global::Updates.IUpdateService updateService;
        readonly Preferences.IPreferences preferences;

        [ImportingConstructor]
        public StartupUpdateChecker([Import] global::Updates.IUpdateService updateService, [Import] Preferences.IPreferences settingsService, [Import] Timelines.ITimelineViewModel appModelService, [Import] Repositories.IAppModelQuery appModelLoaderService)
        {
            this.updateService = updateService;
            preferences = settingsService;
            foreach (var appModel in appModelLoaderService.GetAppModelsByDate(DateTime.Today))   appModelService.Items.Add(appModel);
            // The total is the sum of the Time values the loader has just computed, added as ticks
            // and converted back to a TimeSpan.
            appModelService.TotalElapsedTime = TimeSpan.FromTicks(appModelService.Items.Sum(model => model.Time.Ticks));
        }

        public void Initialize()
        {
            // The update check runs at startup only when the user preference allows it.
            if (preferences.CheckForUpdates)
            {
                updateService.CheckIsUpdateAvailable();
            }
        }
    }
}
namespace Timeline.Summaries 
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(Monitoring.IActivityMonitor))]
    class ApplicationSummaryService : System.BasePropertyChanged, Monitoring.IActivityMonitor
    {
        TimeSpan totalElapsedTime;
        /// <summary>
        /// A read-only view over summaries. Consumers see the list change but cannot modify it.
        /// </summary>
        IReadOnlyObservableList<AppSummaries.ApplicationSummary> items;
        readonly ObservableList<AppSummaries.ApplicationSummary> summaries;
        readonly Persistence.IDatabase database;
        readonly Imaging.IImageLoader imageLoader;

        public TimeSpan TotalElapsedTime
        {
            get { return totalElapsedTime; }
            // The setter raises a notification only on a real change. ApplicationSummaryCollection
            // listens for this name to mirror the total.
            private set { if (totalElapsedTime != value) { totalElapsedTime = value; OnPropertyChanged("TotalElapsedTime"); } }
        }

        [Export]
        public IReadOnlyObservableList<AppSummaries.ApplicationSummary> Items
        {
            get { return items; }
            private set { items = value; }
        }

        [ImportingConstructor]
        public ApplicationSummaryService([Import] Persistence.IDatabase databaseService, [Import] Imaging.IImageLoader iconService)
        {
            database = databaseService;
            imageLoader = iconService;
            summaries = new ObservableList<AppSummaries.ApplicationSummary>();
            Items = summaries.AsReadOnly();
        }

        /// <summary>
        /// Reloads all application summaries. Clearing first means a repeated Load replaces the
        /// list instead of appending to it.
        /// </summary>
        public void Load()
        {
            summaries.Clear();
            // ToArray materialises the query once, so both passes below work on the same summary
            // objects.
            var loadedSummaries = database.GetApplicationSummaries().ToArray();
            var total = new TimeSpan();
            foreach (var summary in loadedSummaries)
                total += summary.Time;
            TotalElapsedTime = total;
            foreach (var summary in loadedSummaries)
            {
                // Uses the same percentage formula as GetRate: time ticks over total ticks, times
                // 100. Window rates are also taken against the grand total, and a zero total gives
                // NaN or infinity.
                summary.Rate = summary.Time.Ticks / (double)total.Ticks * 100;
                foreach (var window in summary.Windows)
                    window.Rate = window.Time.Ticks / (double)total.Ticks * 100;
                // Each summary gets its rates before it is added, so observers of the list never
                // see a summary whose rates are not yet set.
                summaries.Add(summary);
                // The icon loads later through Post. A failure is swallowed and leaves the icon
                // empty.
                this.Post(() => { try { summary.Icon = imageLoader.LoadImageForPath(summary.FilePath); } catch { } });
            }
        }
    }
}
namespace Timeline.Collections 
{
    [Export(typeof(global::Summaries.ISummaryViewModel)), PartCreationPolicy(CreationPolicy.Shared)]
    class ApplicationSummaryCollection : System.BasePropertyChanged, global::Summaries.ISummaryViewModel
    {
        IReadOnlyObservableList<Timeline.ViewModel.IAppSummaryViewModel> items;
        TimeSpan totalElapsedTime;

        [Export]
        public IReadOnlyObservableList<Timeline.ViewModel.IAppSummaryViewModel> Items
        {
            get { return items; }
            private set { items = value; }
        }

        public TimeSpan TotalElapsedTime
        {
            get { return totalElapsedTime; }
            set { if (totalElapsedTime != value) { totalElapsedTime = value; OnPropertyChanged("TotalElapsedTime"); } }
        }

        [ImportingConstructor]
        public ApplicationSummaryCollection([Import] Monitoring.IActivityMonitor service)
        {
            // Items is a ShadowCollection built from the monitor's summary list and a factory that
            // wraps each ApplicationSummary in an AppSummary for the view.
            Items = new ShadowCollection<AppSummaries.ApplicationSummary, Timeline.ViewModel.IAppSummaryViewModel>(service.Items, summary => new AppSummaries.AppSummary(summary));
            // Total changes are forwarded through Post. The local setter then suppresses equal
            // values, so an unchanged total raises nothing further.
            service.PropertyChanged += (o, e) => { if (e.PropertyName == "TotalElapsedTime") { Post(() => TotalElapsedTime = service.TotalElapsedTime); } };
        }
    }
}
namespace Timeline.Startup 
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(Autostart.IAutostartSettings))]
    class AutostartViewModel : System.BasePropertyChanged, Autostart.IAutostartSettings
    {
        bool isAutostartEnabled;
        /// <summary>
        /// This is the per-user Run key under HKEY_CURRENT_USER, and ValueName is the entry written
        /// beneath it.
        /// </summary>
        const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        const string ValueName = "Chronographer";

        public bool IsAutostartEnabled
        {
            get { return isAutostartEnabled; }
            set { if (isAutostartEnabled != value) { isAutostartEnabled = value; OnPropertyChanged("IsAutostartEnabled"); } }
        }

        [ImportingConstructor]
        public AutostartViewModel()
        {
            // The initial state is read before the PropertyChanged handler is attached, so loading
            // it does not write back to the registry. Any registry failure leaves autostart
            // reported as off.
            try { IsAutostartEnabled = IsAutostartRegistered(); } catch { }
            // Every change is written to the registry. If the write throws, the backing field is
            // flipped directly instead of through the setter, so the value reverts without
            // starting another write.
            PropertyChanged += (sender, e) => { if (e.PropertyName == "IsAutostartEnabled") { try { SetAutostart(IsAutostartEnabled); } catch { isAutostartEnabled = !isAutostartEnabled; } } };
        }

        bool IsAutostartRegistered()
        {
            // The entry counts as registered only when its stored string equals this assembly's
            // location exactly, by an ordinal case-sensitive comparison. A path that differs only
            // in letter case counts as not registered.
            return ReadRegisteredPath() == GetExecutablePath();
        }

        string ReadRegisteredPath()
        {
            // OpenSubKey returns null when the Run key is absent, and the GetValue call then
            // throws. The constructor's catch absorbs that exception.
            using (var key = Registry.CurrentUser.OpenSubKey(RunKeyPath))
                return (string)key.GetValue(ValueName, string.Empty);
        }

        string GetExecutablePath()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        void SetAutostart(bool enabled)
        {
            // CreateSubKey opens the key for writing and creates it if it is missing.
            using (var key = Registry.CurrentUser.CreateSubKey(RunKeyPath))
            {
                // DeleteValue throws when the entry does not exist. The PropertyChanged handler
                // catches that and reverts the flag.
                if (enabled) key.SetValue(ValueName, GetExecutablePath(), RegistryValueKind.String);
                else key.DeleteValue(ValueName);
            }
        }
    }
}
namespace Timeline.Categories 
{
    [Export(typeof(CategoryDefinitions.ICategoryDefinitionSource)), PartCreationPolicy(CreationPolicy.Shared)]
    class CategoryDefinitionsProvider : CategoryDefinitions.ICategoryDefinitionSource
    {
        /// <summary>
        /// Holds the category definitions that are exported as Items. This list is filled once,
        /// from the store.
        /// </summary>
        readonly SafeObservableList<Timeline.ViewModel.ICategoryDefinitionViewModel> definitions;
        readonly Categorization.ICategoryStore store;

        [Export]
        public IObservableList<Timeline.ViewModel.ICategoryDefinitionViewModel> Items
        {
            get { return definitions; }
        }

        [ImportingConstructor]
        public CategoryDefinitionsProvider([Import] Categorization.ICategoryStore repository)
        {
            definitions = new SafeObservableList<Timeline.ViewModel.ICategoryDefinitionViewModel>();
            store = repository;
            // Categories are loaded once, at composition. Later changes to the store are not
            // picked up unless this part is recreated.
            LoadCategories();
        }

        void LoadCategories()
        {
            foreach (var category in store.GetCategories())
            {
                definitions.Add(category);
            }
        }

        public void SaveDefinitions()
        {
            // Cast is lazy, so an item that is not a CategoryDefinition throws
            // InvalidCastException only when the sequence is enumerated.
            store.SetCategories(Items.Cast<CategoryDefinitions.CategoryDefinition>());
        }
    }
}
