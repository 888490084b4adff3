/*
 * A dock window that implements the CSV export view model interface and fills in fixed values when
 * it is built. The title is "Export", the button text is "Import CSV", both dates are set to the
 * current UTC time, and the path is export.csv in the user's Personal folder. Its setters only
 * store values and raise no change notification, and none of the dates update the others.
 */
using System;
using System.Linq;
using Timeline.ViewModel;
using System.Windows;
using System.ComponentModel.Composition;
using DockWindows;

namespace DesignTime
{
    class DesignTimeCsvExportViewModel : DockWindow, ICsvExportViewModel
    {
        private string buttonText;
        public string ButtonText
        {
            get
            {
                return buttonText;
            }
            set
            {
                buttonText = value;
            }
        }

        private DateTime? from;
        public DateTime? From
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
            }
        }

        private DateTime? to;
        public DateTime? To
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
            }
        }

        private string filePath;
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        public DesignTimeCsvExportViewModel()
        {
            Title = "Export";
            ButtonText = "Import CSV";

            // Both dates hold the same UTC instant, including its time of day, not a date at
            // midnight.
            From = To = DateTime.UtcNow;
            FilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "export.csv");
        }
    }
}
