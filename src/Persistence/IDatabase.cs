/*
 * Storage contract for applications, their windows and tracked time ranges, with calls to create,
 * initialise and delete the store and to query app models and interval summaries by date. It
 * extends IDisposable, so its owner must dispose of it when done.
 */
using System;
using System.Collections.Generic;

namespace Persistence
{
    interface IDatabase : IDisposable
    {
        string Database { get; set; }

        void CreateDatabase();

        void Init();

        /// <summary>
        /// The returned id is the applicationId that InsertWindow and InsertTimeRange take as a
        /// parent key.
        /// </summary>
        long InsertApplication(string appName, string exePath);

        long? GetApplicationId(string appName);

        long InsertWindow(long applicationId, string windowName);

        long? GetWindowId(long applicationId, string windowName);

        long InsertTimeRange(long? applicationId, long? windowId, DateTime startTime, TimeSpan timeSpan);

        void UpdateTimeRange(long id, TimeSpan timeSpan);

        IEnumerable<AppSummaries.ApplicationSummary> GetApplicationSummaries();

        void DeleteDatabase();

        void Execute(Action action);

        IEnumerable<Apps.AppModel> GetAppModelsByDate(DateTime dateTime);

        IEnumerable<Tracking.ActiveWindowRecord> GetSummaryModelsByDate(DateTime dateTime, int intervalInMinutes);

        DateTime? GetFirstDate();
    }
}
