/*
 * Holds a named total time with its rate and change-notification support, plus debug text built
 * from a format string taken from the string resources.
 */
using System;
using System.Diagnostics;
using CsvHelper;
using System.Xml.Serialization;

namespace Usage
{
    [DebuggerDisplay("{ToDebugString()}")]
    class TimeRateRecord : BasePropertyChanged
    {
        public string Name { get; set; }
        public TimeSpan Time { get; set; }
        public double Rate { get; set; }
        public string ToDebugString()
        {
            return String.Format(Timeline.StringResources.GetString(10006), Name, Time, Rate);
        }
    }
}
