using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// Members carry explicit Order values 0 to 10, so the wire sequence is fixed by these numbers
    /// rather than by name; new members should take the next free Order so existing readers keep
    /// matching.
    /// </summary>
    [DataContract(Name = "AnalysisStatistics", IsReference = true)]
    public class AnalysisStatistics
    {
        [DataMember(Order=0)]
        public CountData New { get; set; }
        [DataMember(Order=1)]
        public CountData Exact { get; set; }
        [DataMember(Order=2)]
        public CountData Perfect { get; set; }

        [DataMember(Order=3)]
        public CountData InContextExact { get; set; }

        [DataMember(Order=4)]
        public CountData Repeated { get; set; }

        [DataMember(Order=5)]
        public CountData Total { get; set; }

        /// <summary>
        /// Fuzzy is an array, so the number of fuzzy bands is open; the contract itself fixes
        /// neither their count nor their order.
        /// </summary>
        [DataMember(Order=6)]
        public CountData[] Fuzzy { get; set; }

        [DataMember(Order=7)]
		public bool UpdateExistingWordCounts { get; set; }

        [DataMember(Order=8)]
		public bool UpdateExistingAnalysisStatistics { get; set; }

        [DataMember(Order=9)]
		public CountData NewBaseline { get; set; }

        [DataMember(Order=10)]
		public CountData NewLearnings { get; set; }
	
	}
}
