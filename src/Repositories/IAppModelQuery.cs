using System;
using System.Collections.Generic;

namespace Repositories
{
    interface IAppModelQuery
    {
        IEnumerable<ct.AppModel> GetAppModelsByDate(DateTime date);
    }
}
