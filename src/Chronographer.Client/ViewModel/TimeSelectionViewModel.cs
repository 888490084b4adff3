/*
 * Builds a list of ten day entries, one for each of today and the nine days after it. Each entry
 * runs from 8:00 to 17:00 as offsets within its day.
 */
using System;
using Timeline.ViewModel;
using TimeSelectionItems;

namespace TimeSelection3
{
    class TimeSelectionViewModel : ITimeSelectionViewModel
    {
        private ObservableList<TimeSelectionItem> items;

        public ObservableList<TimeSelectionItem> Items
        {
            get
            {
                return items;
            }
            private set
            {
                items = value;
            }
        }

        public TimeSelectionViewModel()
        {
            // The chained assignment sets Items and keeps a local handle, so the entries are added
            // into the same list that Items exposes.
            var list = Items = new ObservableList<TimeSelectionItem>();
            for (var i = 0; i < 10; i++)
            {
                list.Add(new TimeSelectionItem
                {
                    Date = DateTime.Today + TimeSpan.FromDays(i),
                    Start = TimeSpan.FromHours(8),
                    End = TimeSpan.FromHours(17)
                });
            }
        }
    }
}
