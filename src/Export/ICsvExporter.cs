/*
 * Writes active-window records as CSV to a text writer, using the given CsvHelper configuration.
 */
using CsvHelper.Configuration;
using System.Collections.Generic;
using System.IO;

namespace Export
{
    interface ICsvExporter
    {
        void WriteCsv(TextWriter textWriter, CsvConfiguration csvConfiguration, IEnumerable<Tracking.ActiveWindowRecord> csvSummaryModels);
    }
}
