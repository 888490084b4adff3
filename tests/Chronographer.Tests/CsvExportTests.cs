/*
 * Tests the CSV export view model. Exported rows come one per application, window and day within
 * the chosen dates. The date range sets the day count, default file name and texts, and an empty
 * file path disables the command.
 */
using System;
using System.Globalization;
using System.IO;
using Persistence;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class CsvExportTests
    {
        static readonly DateTime Today = DateTime.Today;

        static string FileName(string name)
        {
            // The expected default file location is the user's documents folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
        }

        [Fact]
        public void ExportWritesOneLinePerApplicationWindowAndDayOfTheRange()
        {
            var folder = Program.NewFolder();
            using (var program = Program.Start(folder))
            {
                var database = program.Get<IDatabase>();
                TodayAndSummaryTests.Fill(database);
                var editor = database.GetApplicationId("Editor");
                var code = database.GetWindowId(editor.Value, "code.cs");
                // Besides the filled data, this range adds 15 minutes to today's code.cs, while
                // the next lies two days back, before From, and must not appear.
                database.InsertTimeRange(editor, code, Today.AddHours(15), TimeSpan.FromMinutes(15));
                database.InsertTimeRange(editor, code, Today.AddDays(-2), TimeSpan.FromHours(5));
                var export = (CsvExport.CsvExportViewModel)program.Get<ICsvExportViewModel>();
                export.From = Today.AddDays(-1);
                export.To = Today;
                export.FilePath = Path.Combine(folder, "export.csv");

                export.Export();

                // Each Date column holds that day's midnight with seven fractional digits and no
                // time zone.
                string yesterday = $"{Today.AddDays(-1):yyyy-MM-dd}T00:00:00.0000000", today = $"{Today:yyyy-MM-dd}T00:00:00.0000000";
                // Expected rows run by day and then application, with the window-less row ahead of
                // the windows; durations appear as a time span and as whole seconds, so 01:15:00
                // is 4500.
                Assert.Equal(new[]
                {
                    "Application Name;Executable File Path;Window Title;Date;Duration;Duration (seconds)",
                    $"Editor;/apps/editor;code.cs;{yesterday};03:00:00;10800",
                    $"Editor;/apps/editor;;{today};00:30:00;1800",
                    $"Editor;/apps/editor;code.cs;{today};01:15:00;4500",
                    $"Editor;/apps/editor;notes.txt;{today};00:30:00;1800",
                    $"Browser;/apps/browser;News;{today};02:00:00;7200"
                }, File.ReadAllLines(export.FilePath));
            }
        }

        [Fact]
        public void FromAndToSetTheDaysFileDescriptionAndButton()
        {
            var culture = CultureInfo.CurrentCulture;
            // The en-US culture makes file-name dates read month_day_year, so 4 March 2026 becomes
            // 3_4_2026; the finally block restores the previous culture.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                using (var program = Program.Start(Program.NewFolder()))
                {
                    var export = (CsvExport.CsvExportViewModel)program.Get<ICsvExportViewModel>();
                    var day = new DateTime(2026, 3, 4);
                    export.From = day;
                    export.To = day.AddDays(2);

                    // Both ends count, so 4 to 6 March is 3 days.
                    Assert.Equal(3, export.DurationInDays);
                    Assert.Equal(FileName("Chronographer_3_4_2026_3_6_2026.csv"), export.FilePath);
                    Assert.Equal("3 days selected", export.Description);
                    Assert.Equal("Export 3 days selected", export.ButtonText);

                    // A To before From is moved to From, leaving one day, so the file name holds
                    // one date and the text turns singular.
                    export.To = day.AddDays(-1);

                    Assert.Equal(day, export.To);
                    Assert.Equal(1, export.DurationInDays);
                    Assert.Equal(FileName("Chronographer_3_4_2026.csv"), export.FilePath);
                    Assert.Equal("Export 1 day selected", export.ButtonText);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExportWithoutFilePathWritesNothing()
        {
            var folder = Program.NewFolder();
            using (var program = Program.Start(folder))
            {
                var export = (CsvExport.CsvExportViewModel)program.Get<ICsvExportViewModel>();
                export.FilePath = string.Empty;

                // With an empty path the command is disabled, and calling Export directly must not
                // throw.
                Assert.False(export.ExportCommand.CanExecute(null));
                export.Export();
            }
        }
    }
}
