using System.Collections.Generic;

namespace IpAuditor.Client.Models
{
    public class ReportGridSettings
    {
        /// <summary>
        /// The report grid's columns, in the order they are shown.
        /// </summary>
        public List<string> ColumnOrder { get; set; }
    }
}
