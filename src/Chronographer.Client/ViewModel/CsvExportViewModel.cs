/*
 * A dock window, exported through MEF, that exports summary data for a range of days to a
 * semicolon-separated CSV file. The view model watches its own PropertyChanged event. When From or
 * To changes, it keeps To from falling before From, recomputes the day count, the suggested file
 * path and the description, and the description in turn sets the button text. Export reads summary
 * models from the database for From plus DurationInDays, and writes them through the CSV exporter
 * inside the error reporter's TryInvoke. Browse lets the user choose the path instead.
 */
using System;
using System.Linq;
using Timeline.ViewModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel.Composition;
using Export;
using CsvHelper.Configuration;
using System.IO;
using Diagnostics;
using DockWindows;
using Persistence;
using Timeline.Export;
using Timeline.Extensions;

namespace CsvExport
{
    [System.ComponentModel.Composition.Export(typeof(ICsvExportViewModel))]
    class CsvExportViewModel : DockWindow, ICsvExportViewModel
    {
        private ICommand browseCommand;

        /// <summary>
        /// Built on first read and cached, so every binding gets the same command instance.
        /// </summary>
        public ICommand BrowseCommand
        {
            get
            {
                if (browseCommand == null) 
                {
                    browseCommand = new RelayCommand(o => Browse());
                }
                return browseCommand;
            }
        }

        private ICommand exportCommand;

        public ICommand ExportCommand
        {
            get
            {
                if (exportCommand == null)
                {
                    // The second delegate lets the command's can-execute state follow CanExport.
                    exportCommand = new RelayCommand(o => Export(), o => CanExport());
                }
                return exportCommand;
            }
        }

        /// <summary>
        /// Needs a non-empty path, both dates, and a count of at least one day. The day count is
        /// recomputed only when both dates are set.
        /// </summary>
        public bool CanExport()
        {
            return !string.IsNullOrEmpty(FilePath) && From.HasValue && To.HasValue && DurationInDays >= 1;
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
                // Each setter raises PropertyChanged only when the value really changes. This
                // limits the chain in HandlePropertyChange: when To is set to From, the inner call
                // finds nothing new to raise and ends there.
                if(from != value)
                {
                    from = value;
                    OnPropertyChanged("From");
                }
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
                if(to != value)
                {
                    to = value;
                    OnPropertyChanged("To");
                }
            }
        }

        private string description;
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if(description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        private int durationInDays;
        public int DurationInDays
        {
            get
            {
                return durationInDays;
            }
            set
            {
                if(durationInDays != value)
                {
                    durationInDays = value;
                    OnPropertyChanged("DurationInDays");
                }
            }
        }

        private string buttonText;
        public string ButtonText
        {
            get
            {
                return buttonText;
            }
            set
            {
                if(buttonText != value)
                {
                    buttonText = value;
                    OnPropertyChanged("ButtonText");
                }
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
                if(filePath != value)
                {
                    filePath = value;
                    OnPropertyChanged("FilePath");
                }
            }
        }

        private readonly ICsvExporter csvExportService;

        private readonly IDatabase databaseService;

        private readonly IErrorReporter exceptionHandlingService;

        [ImportingConstructor]
        public CsvExportViewModel([Import] ICsvExporter csvExportService, [Import] IDatabase databaseService, [Import] IErrorReporter exceptionHandlingService)
        {
            Title = "Export";

            this.csvExportService = csvExportService;
            this.databaseService = databaseService;
            this.exceptionHandlingService = exceptionHandlingService;

            // The handler is attached before the dates are set, so the first assignments already
            // fill the description, file path and button text.
            PropertyChanged += HandlePropertyChange;

            // To is assigned first and From second. At To's change From is still null, so
            // Description becomes "No start date selected". At From's change both dates are set,
            // so the day count becomes 1, the file path is built, and Description becomes "1 day
            // selected".
            From = To = DateTime.Today;

            IsClosed = true;
        }

        private CsvConfiguration CreateSettings()
        {
            // Fields are written with the current culture and a semicolon as the separator.
            return new CsvConfiguration(System.Globalization.CultureInfo.CurrentCulture)
            {
                Delimiter = ";"
            };
        }

        /// <summary>
        /// Checks CanExport again, so a direct call with no path, a missing date or a count under
        /// one day does nothing.
        /// </summary>
        public void Export()
        {
            if (CanExport())
            {
                exceptionHandlingService.TryInvoke(() =>
                {
                    // The query uses only From and the day count. To shapes the data only through
                    // DurationInDays.
                    var models = databaseService.GetSummaryModelsByDate(From.Value, DurationInDays);
                    csvExportService.WriteCsvFile(FilePath, CreateSettings(), models);
                });
            }
        }

        public void Browse()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog()
            {
                Filter = "CSV files (.csv)|*.csv",
                Title = "Save CSV file"
            };

            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no choice. A chosen path is replaced by the generated one the next time From
            // or To changes.
            if (dialog.ShowDialog() == true)
            {
                FilePath = dialog.FileName;
            }
        }

        /// <summary>
        /// Counts both end days. Midnight to midnight two days later gives TotalDays 2, so the
        /// result is 3. A result of 1.5 truncates to 1, so the result is 2. The same day gives 1.
        /// </summary>
        private int CalculateDaysBetween(DateTime from, DateTime to)
        {
            return (int)(to - from).TotalDays + 1;
        }

        private string CreateAppropriateDescription(DateTime? from, DateTime? to)
        {
            if (from == null)
            {
                return "No start date selected";
            }

            if (to == null)
            {
                return "No end date selected";
            }

            var days = CalculateDaysBetween(from.Value, to.Value);

            var unit = days == 1 ? "day" : "days";

            return $"{days} {unit} selected";
        }

        private string GetInitialDirectory()
        {
            return System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Both arguments must have values, since Value is read with no null check. The only caller
        /// passes them after checking HasValue.
        /// </summary>
        private string CreateAppropriateFileName(DateTime? from, DateTime? to)
        {
            string text;

            // Turns the culture's short date into text that can appear in a file name. Dots are
            // replaced by underscores, and the text is split at every invalid file-name character
            // and rejoined with underscores. A date written with slashes therefore comes out with
            // underscores between its parts.
            var format = new Func<DateTime, string>(dt => string.Join("_", dt.ToShortDateString().Replace(".", "_").Split(Path.GetInvalidFileNameChars())));

            // A single-day range gets one date in the name. Any other range gets both dates.
            if (from.Value == to.Value)
            {
                text = string.Format("Chronographer_{0}.csv", format.Invoke(from.Value));
            }
            else
            {
                text = string.Format("Chronographer_{0}_{1}.csv", format.Invoke(from.Value), format.Invoke(to.Value));
            }

            // The name is placed in the user's Personal folder.
            return Path.Combine(GetInitialDirectory(), text);
        }

        private void HandlePropertyChange(object sender, PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "From":
                case "To":
                    // The check is skipped while either date is null. In that case the day count
                    // and path keep their old values, and only the description changes.
                    if(From.HasValue && To.HasValue)
                    {
                        if(From.Value > To.Value)
                        {
                            // This assignment raises "To" again and re-enters this handler with
                            // equal dates. That inner call sets the count, path and description
                            // first, and the outer call then recomputes the same values.
                            To = From;
                        }

                        DurationInDays = CalculateDaysBetween(From.Value, To.Value);
                        FilePath = CreateAppropriateFileName(From.Value, To.Value);
                    }

                    Description = CreateAppropriateDescription(From, To);
                    break;
                // ButtonText follows Description, so each date change updates the button through
                // this second notification.
                case "Description":
                    ButtonText = string.Format("Export {0}", Description);
                    break;
            }
        }
    }
}
