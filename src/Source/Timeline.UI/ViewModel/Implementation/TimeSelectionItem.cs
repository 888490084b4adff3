using System;

namespace TimeSelectionItems
{
    /// <summary>
    /// One specific time.
    /// </summary>
    internal class TimeSelectionItem : BasePropertyChanged
    {
        /// <summary>
        /// Date plus the Start and End times of day define one period. Nothing here requires End to
        /// be after Start.
        /// </summary>
        private System.DateTime inDate;
        private System.TimeSpan inStart;
        private System.TimeSpan inEnd;

        /// <summary>
        /// The date to take into account
        /// </summary>
        public System.DateTime Date
        {
            get { return inDate; }
            set
            {
                // Notifies only on an actual change.
                if (inDate != value)
                {
                    inDate = value;
                    OnPropertyChanged(nameof(Date));
                }
            }
        }
        /// <summary>
        /// the start time of period to take into account beginning at <see cref="Date"/>
        /// </summary>
        public System.TimeSpan Start
        {
            get { return inStart; }
            set
            {
                if (inStart != value)
                {
                    inStart = value;
                    OnPropertyChanged(nameof(Start));
                }
            }
        }
        /// <summary>
        /// the end time of period to take into account end at <see cref="Date"/>
        /// </summary>
        public System.TimeSpan End
        {
            get { return inEnd; }
            set
            {
                if (inEnd != value)
                {
                    inEnd = value;
                    OnPropertyChanged(nameof(End));
                }
            }
        }
    }
}
