/*
 * Queries the app models recorded for a given date.
 */
using System;
using System.Collections.Generic;

namespace Repositories
{
    interface IAppModelQuery
    {
        IEnumerable<Apps.AppModel> GetAppModelsByDate(DateTime date);
    }
}
