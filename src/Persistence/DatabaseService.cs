/*
 * Stores usage in a SQLite file of applications, their windows, and time ranges whose start and
 * duration are kept as tick counts. One connection is opened on first use and reused by every
 * query until Dispose closes it; Execute wraps a caller's batch of calls in one transaction.
 * Inserts return the new row id and lookups by name return null when nothing matches. The read
 * methods rebuild application summaries, one day's application models, or per-day window totals
 * from joined rows.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SQLite;
using System.IO;
using Sessions;
using Versioning;
using Windows;

namespace Persistence
{
    /// <summary>
    /// The SQLite file that holds the applications, their windows and the time ranges they were used.
    /// </summary>
    [Export(typeof(IDatabase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class DatabaseService : IDatabase
    {
        /// <summary>
        /// A time range may point at an application, a window or both, while every window must
        /// belong to an application; CreateDatabase runs all three statements as one command.
        /// </summary>
        private const string Schema =
            "CREATE TABLE Applications (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL, ExePath TEXT);" +
            "CREATE TABLE Windows (Id INTEGER PRIMARY KEY, ApplicationId INTEGER NOT NULL REFERENCES Applications (Id), Title TEXT);" +
            "CREATE TABLE TimeRanges (Id INTEGER PRIMARY KEY, ApplicationId INTEGER REFERENCES Applications (Id), " +
            "WindowId INTEGER REFERENCES Windows (Id), Start INTEGER NOT NULL, Duration INTEGER NOT NULL);";
        /// <summary>
        /// Shared FROM clause for the reads: the inner join drops ranges with no application, and
        /// the left join keeps ranges without a window, whose window columns then read as NULL.
        /// </summary>
        private const string RangesWithNames =
            " FROM TimeRanges t JOIN Applications a ON a.Id = t.ApplicationId LEFT JOIN Windows w ON w.Id = t.WindowId ";

        private SQLiteConnection inConnection;

        /// <summary>
        /// Path of the database file
        /// </summary>
        public string Database { get; set; }

        [ImportingConstructor]
        public DatabaseService([Import] IVersionInfo dataFolder)
        {
            Database = Path.Combine(dataFolder.GetLocalDataPath(), "Chronographer.sqlite");
        }

        private SQLiteConnection Connection
        {
            get
            {
                // After Dispose clears the field, the next access opens a fresh connection.
                if (inConnection == null)
                {
                    inConnection = new SQLiteConnection("Data Source=" + Database);
                    inConnection.Open();
                }
                return inConnection;
            }
        }

        private SQLiteCommand CreateCommand(string sql, params object[] values)
        {
            var command = Connection.CreateCommand();
            command.CommandText = sql;
            // Values bind positionally as @p0, @p1 and so on, in the order given; null becomes
            // DBNull so the column is stored as NULL.
            for (var i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        private object ExecuteScalar(string sql, params object[] values)
        {
            using (var command = CreateCommand(sql, values))
            {
                var result = command.ExecuteScalar();
                // A NULL value, such as MIN over an empty table, comes back as null, which callers
                // cast to long? or test directly.
                return result == DBNull.Value ? null : result;
            }
        }

        private long Insert(string sql, params object[] values)
        {
            // Both statements run in one command, so the scalar returned is the row id SQLite just
            // assigned.
            return (long)ExecuteScalar(sql + "; SELECT last_insert_rowid();", values);
        }

        public void CreateDatabase()
        {
            // The data folder may not exist yet; SQLite creates the file itself when the
            // connection opens.
            Directory.CreateDirectory(Path.GetDirectoryName(Database));
            using (var command = CreateCommand(Schema))
                command.ExecuteNonQuery();
        }

        public void Init()
        {
            // The schema is created only when the file is absent; an existing file is used as it
            // is.
            if (!File.Exists(Database))
                CreateDatabase();
        }

        public void DeleteDatabase()
        {
            // The connection is closed first so the file is no longer held open when it is
            // deleted.
            Dispose();
            File.Delete(Database);
        }

        public void Execute(Action action)
        {
            // If the action throws, Commit is skipped and disposing the transaction rolls back
            // everything the action wrote.
            using (var transaction = Connection.BeginTransaction())
            {
                action();
                transaction.Commit();
            }
        }

        public long InsertApplication(string appName, string exePath)
        {
            return Insert("INSERT INTO Applications (Name, ExePath) VALUES (@p0, @p1)", appName, exePath);
        }

        public long? GetApplicationId(string appName)
        {
            return (long?)ExecuteScalar("SELECT Id FROM Applications WHERE Name = @p0", appName);
        }

        public long InsertWindow(long applicationId, string windowName)
        {
            return Insert("INSERT INTO Windows (ApplicationId, Title) VALUES (@p0, @p1)", applicationId, windowName);
        }

        public long? GetWindowId(long applicationId, string windowName)
        {
            return (long?)ExecuteScalar("SELECT Id FROM Windows WHERE ApplicationId = @p0 AND Title = @p1", applicationId, windowName);
        }

        public long InsertTimeRange(long? applicationId, long? windowId, DateTime startTime, TimeSpan timeSpan)
        {
            // Start and duration are stored as tick counts, so range filters and sums are plain
            // integer comparisons and additions.
            return Insert("INSERT INTO TimeRanges (ApplicationId, WindowId, Start, Duration) VALUES (@p0, @p1, @p2, @p3)",
                applicationId, windowId, startTime.Ticks, timeSpan.Ticks);
        }

        public void UpdateTimeRange(long id, TimeSpan timeSpan)
        {
            // Parameters bind by name, so @p1, the duration, may come before @p0 in the text.
            using (var command = CreateCommand("UPDATE TimeRanges SET Duration = @p1 WHERE Id = @p0", id, timeSpan.Ticks))
                command.ExecuteNonQuery();
        }

        public IEnumerable<AppSummaries.ApplicationSummary> GetApplicationSummaries()
        {
            var summaries = new Dictionary<long, AppSummaries.ApplicationSummary>();
            // One row per application and window; the group with a NULL w.Id holds ranges recorded
            // without a window, and ordering by a.Id keeps an application's rows together.
            var sql = "SELECT a.Id, a.Name, a.ExePath, w.Id, w.Title, SUM(t.Duration)" + RangesWithNames + "GROUP BY a.Id, w.Id ORDER BY a.Id, w.Id";
            using (var command = CreateCommand(sql))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    AppSummaries.ApplicationSummary summary;
                    if (!summaries.TryGetValue(reader.GetInt64(0), out summary))
                    {
                        summary = new AppSummaries.ApplicationSummary { Name = reader.GetString(1), FilePath = GetString(reader, 2) };
                        summaries.Add(reader.GetInt64(0), summary);
                    }
                    var time = TimeSpan.FromTicks(reader.GetInt64(5));
                    // The application's total adds every row, window-less ones included; rows of
                    // 30 minutes without a window and 75 minutes for one window give 1 h 45 min.
                    summary.Time += time;
                    // The window-less group counts toward the application but gets no window
                    // record.
                    if (!reader.IsDBNull(3))
                        summary.Windows.Add(new Usage.TimeRateRecord { Name = GetString(reader, 4), Time = time });
                }
            }
            return summaries.Values;
        }

        public IEnumerable<Apps.AppModel> GetAppModelsByDate(DateTime dateTime)
        {
            var apps = new Dictionary<long, Apps.AppModel>();
            var windows = new Dictionary<long, WindowInfo>();
            // Only ranges that start within the given day are read; a range begun before midnight
            // is left out even if it runs past it.
            var sql = "SELECT a.Id, a.Name, a.ExePath, w.Id, w.Title, t.Id, t.Start, t.Duration" + RangesWithNames +
                "WHERE t.Start >= @p0 AND t.Start < @p1 ORDER BY t.Start";
            // For 5 March 14:20 the bounds are the ticks of 5 March 00:00, inclusive, and 6 March
            // 00:00, exclusive.
            using (var command = CreateCommand(sql, dateTime.Date.Ticks, dateTime.Date.AddDays(1).Ticks))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Apps.AppModel app;
                    if (!apps.TryGetValue(reader.GetInt64(0), out app))
                    {
                        app = new Apps.AppModel { Id = reader.GetInt64(0), Name = reader.GetString(1), FilePath = GetString(reader, 2) };
                        apps.Add(reader.GetInt64(0), app);
                    }
                    // Every row becomes a span of the application; a row that also names a window
                    // gets a second span object with the same id and times for that window, so the
                    // two lists never share an instance.
                    var span = CreateSpan(reader);
                    span.SetParentGroup(app);
                    app.TimeRanges.Add(span);
                    if (!reader.IsDBNull(3))
                    {
                        WindowInfo window;
                        // Windows are keyed by database id across all applications, so each is
                        // created once and added to its application the first time it appears.
                        if (!windows.TryGetValue(reader.GetInt64(3), out window))
                        {
                            window = new WindowInfo { Id = reader.GetInt64(3), Name = GetString(reader, 4), Parent = app };
                            windows.Add(reader.GetInt64(3), window);
                            app.Windows.Add(window);
                        }
                        var windowSpan = CreateSpan(reader);
                        windowSpan.SetParentWindow(window);
                        window.TimeRanges.Add(windowSpan);
                    }
                }
            }
            return new List<Apps.AppModel>(apps.Values);
        }

        private static SessionSpan CreateSpan(SQLiteDataReader reader)
        {
            // Relies on GetAppModelsByDate's column layout: 5 is the range id, 6 the start ticks
            // and 7 the duration ticks.
            return new SessionSpan(new DateTime(reader.GetInt64(6))) { Id = reader.GetInt64(5), Duration = TimeSpan.FromTicks(reader.GetInt64(7)) };
        }

        private static string GetString(SQLiteDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : reader.GetString(index);
        }

        public IEnumerable<Tracking.ActiveWindowRecord> GetSummaryModelsByDate(DateTime dateTime, int days)
        {
            var records = new List<Tracking.ActiveWindowRecord>();
            // Dividing start ticks by ticks per day gives a whole day number, so durations are
            // summed per calendar day, application and window.
            var sql = "SELECT a.Name, a.ExePath, w.Title, t.Start / @p2 AS Day, SUM(t.Duration)" + RangesWithNames +
                "WHERE t.Start >= @p0 AND t.Start < @p1 GROUP BY Day, a.Id, w.Id ORDER BY Day, a.Id, w.Id";
            // The range spans whole days from the date's midnight; 4 March with days 2 covers 4
            // and 5 March, up to 6 March 00:00 exclusive.
            using (var command = CreateCommand(sql, dateTime.Date.Ticks, dateTime.Date.AddDays(days).Ticks, TimeSpan.TicksPerDay))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    records.Add(new Tracking.ActiveWindowRecord
                    {
                        ApplicationName = reader.GetString(0),
                        ApplicationFilePath = GetString(reader, 1),
                        WindowTitle = GetString(reader, 2),
                        Date = new DateTime(reader.GetInt64(3) * TimeSpan.TicksPerDay),
                        Duration = TimeSpan.FromTicks(reader.GetInt64(4))
                    });
                }
            }
            return records;
        }

        public DateTime? GetFirstDate()
        {
            // With no time ranges MIN yields NULL, so the method returns null instead of a date.
            var first = ExecuteScalar("SELECT MIN(Start) FROM TimeRanges");
            return first == null ? (DateTime?)null : new DateTime((long)first);
        }

        public void Dispose()
        {
            // Calling this again does nothing, and a later query opens a new connection.
            if (inConnection != null)
                inConnection.Dispose();
            inConnection = null;
        }
    }
}
