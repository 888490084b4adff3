/*
 * Starts the program by building the composition container from this assembly's parts and
 * arranging for category definitions to be saved on process exit. It then copies the
 * bootstrapper's resources into the application and shows the main window.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Windows;

namespace Timeline
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var start = new Bootstrapper(new AssemblyCatalog(typeof(App).Assembly));
            var categoryDefinitions = start.Container.GetExportedValue<CategoryDefinitions.ICategoryDefinitionSource>();
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => categoryDefinitions.SaveDefinitions();
            foreach (var resource in start.Resources)
                Resources[resource.Key] = resource.Value;
            new MainWindow().Show();
        }
    }
}
