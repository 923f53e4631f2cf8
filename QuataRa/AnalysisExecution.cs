/*
 * JSON data contract for one analysis run as the server's state endpoint returns it: the run's
 * directory id, its time, state and type, and its report and file URLs.
 */
using System;
using System.Runtime.Serialization;

namespace QuataRa
{
	[DataContract]
    public class AnalysisExecution
    {
		[DataMember]
		public Guid dirname { get; set; }
		[DataMember]
		public DateTime timestamp { get; set; }
		[DataMember]
		public AnalysisState state { get; set; }
		[DataMember]
		public AnalysisType analysis_type { get; set; }
		[DataMember]
		public string report_url { get; set; }
		[DataMember]
		public string tabbed_report_url { get; set; }
		[DataMember]
		public string zentanix_file_url { get; set; }
    }
}
