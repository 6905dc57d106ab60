/*
 * Plain record with settable properties and no logic of its own; StartDateTime is the only typed
 * field, and every other column is held as text.
 */
namespace TimeMachine.Log
{
    using System;

    /// <summary>
    /// One line of SearchableLog.csv, as DataLogModeLogsViewModel reads it.
    /// </summary>
    public class DataLogEntity
    {
        public DateTime StartDateTime { get; set; }

        public string OperatorName { get; set; }

        public string LotID { get; set; }

        public string VAONumber { get; set; }

        /// <summary>
        /// A string rather than a number, so whatever text the column holds is kept as read.
        /// </summary>
        public string ActualQuantity { get; set; }

        public string OperationType { get; set; }

        public string Channel { get; set; }

        public string SampleRequestNumber { get; set; }

        public string Partnumber { get; set; }

        public string CustomerFPPartnumber { get; set; }

        public string PathToExcelFile { get; set; }
    }
}
