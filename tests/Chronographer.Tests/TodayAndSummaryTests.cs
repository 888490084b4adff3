/*
 * Checks how stored time ranges are summed into today's timeline and into the all-days summary,
 * and how the database answers lookups. Fill writes a fixed set of applications, windows and
 * ranges. The timeline and summary tests read these back from storage in a fresh start, so the
 * expected hours and rates can be traced from Fill.
 */
using System;
using System.Linq;
using Persistence;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class TodayAndSummaryTests
    {
        /// <summary>
        /// Read once when the class loads, so Fill and the checks use the same day.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Today: Editor 2h (code.cs 1h, notes.txt 30m, no window 30m), Browser 2h (News); yesterday: Editor code.cs 3h.
        /// </summary>
        internal static void Fill(IDatabase database)
        {
            var editor = database.InsertApplication("Editor", "/apps/editor");
            var browser = database.InsertApplication("Browser", "/apps/browser");
            var code = database.InsertWindow(editor, "code.cs");
            var notes = database.InsertWindow(editor, "notes.txt");
            var news = database.InsertWindow(browser, "News");
            database.InsertTimeRange(editor, code, Today.AddHours(9), TimeSpan.FromHours(1));
            database.InsertTimeRange(editor, notes, Today.AddHours(10), TimeSpan.FromMinutes(30));
            // A range with no window adds to the application's time and range count but adds no
            // window.
            database.InsertTimeRange(editor, null, Today.AddHours(11), TimeSpan.FromMinutes(30));
            database.InsertTimeRange(browser, news, Today.AddHours(12), TimeSpan.FromHours(2));
            // This is the only range before today, so it counts in the summary but not in today's
            // timeline.
            database.InsertTimeRange(editor, code, Today.AddDays(-1).AddHours(9), TimeSpan.FromHours(3));
        }

        /// <summary>
        /// Fills the database in one start and disposes it, so a later start on the returned folder
        /// must read the rows from storage.
        /// </summary>
        static string FilledFolder()
        {
            var folder = Program.NewFolder();
            using (var program = Program.Start(folder))
                Fill(program.Get<IDatabase>());
            return folder;
        }

        [Fact]
        public void TodaysApplicationsShowTheirTimesAndRates()
        {
            using (var program = Program.Start(FilledFolder()))
            {
                var timeline = program.Get<Timelines.ITimelineViewModel>();

                // Today's total is 1h + 30m + 30m + 2h = 4h, and yesterday's 3h is left out.
                Assert.Equal(TimeSpan.FromHours(4), timeline.TotalElapsedTime);
                Assert.Equal(new[] { "Editor", "Browser" }, timeline.Items.Select(app => app.Name));
                var editor = timeline.Items[0];
                Assert.Equal("/apps/editor", editor.FilePath);
                Assert.Equal(TimeSpan.FromHours(2), editor.Time);
                // Rates are percentages of that total: Editor's 2h of 4h is 50, code.cs at 1h is
                // 25, and notes.txt at 30m is 12.5.
                Assert.Equal(50, editor.Rate);
                Assert.Equal(3, editor.TimeRanges.Count);
                Assert.Equal(new[] { "code.cs", "notes.txt" }, editor.Windows.Select(window => window.Name));
                Assert.Equal(new[] { TimeSpan.FromHours(1), TimeSpan.FromMinutes(30) }, editor.Windows.Select(window => window.Time));
                Assert.Equal(new[] { 25, 12.5 }, editor.Windows.Select(window => window.Rate));
                // A window's ranges link back to the same window object that holds them.
                Assert.Same(editor.Windows[0], editor.Windows[0].TimeRanges.Single().GetParentWindow());
            }
        }

        [Fact]
        public void SummaryShowsEveryApplicationOfAllDaysWithItsWindows()
        {
            using (var program = Program.Start(FilledFolder()))
            {
                var summary = program.Get<IAppSummaryListViewModel>();

                // Over all days the total is 7h. Editor has 2h + 3h = 5h, giving a rate of 500/7 ≈
                // 71.43, and code.cs has 4h, giving about 57.14.
                Assert.Equal(TimeSpan.FromHours(7), summary.TotalElapsedTime);
                Assert.Equal(new[] { "Editor", "Browser" }, summary.Items.Select(app => app.Name));
                var editor = summary.Items[0];
                Assert.Equal(TimeSpan.FromHours(5), editor.Time);
                Assert.Equal(500 / 7.0, editor.Rate, 6);
                Assert.Equal(new[] { "code.cs", "notes.txt" }, editor.Windows.Select(window => window.Name));
                Assert.Equal(new[] { TimeSpan.FromHours(4), TimeSpan.FromMinutes(30) }, editor.Windows.Select(window => window.Time));
                Assert.Equal(400 / 7.0, editor.Windows[0].Rate, 6);
            }
        }

        [Fact]
        public void FirstDateIsTheEarliestStartOrNone()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var database = program.Get<IDatabase>();
                // An empty database has no first date and returns null.
                Assert.Null(database.GetFirstDate());
                Fill(database);
                Assert.Equal(Today.AddDays(-1).AddHours(9), database.GetFirstDate());
            }
        }

        [Fact]
        public void IdsAreFoundAfterInsertAndAFailedTransactionLeavesNothing()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var database = program.Get<IDatabase>();
                Assert.Null(database.GetApplicationId("Editor"));
                // When the action passed to Execute throws, the exception comes out of Execute and
                // the insert made before it is not kept.
                Assert.Throws<InvalidOperationException>(() => database.Execute(() =>
                {
                    database.InsertApplication("Editor", "/apps/editor");
                    throw new InvalidOperationException();
                }));
                Assert.Null(database.GetApplicationId("Editor"));

                // The ids are captured inside the transaction so the lookups after it can be
                // compared with what the inserts returned.
                long editor = 0, code = 0;
                database.Execute(() =>
                {
                    editor = database.InsertApplication("Editor", "/apps/editor");
                    code = database.InsertWindow(editor, "code.cs");
                });
                Assert.Equal(editor, database.GetApplicationId("Editor"));
                Assert.Equal(code, database.GetWindowId(editor, "code.cs"));
                Assert.Null(database.GetWindowId(editor, "other"));
            }
        }
    }
}
