/*
 * Holds five int counts for one category, and ints missing from a message stay 0.
 * AnalysisStatistics and ConfirmationStatistics each hold several instances.
 */
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "CountData", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
    public class CountData : ExtensibleDataObjectBase
    {
        [DataMember]
        public int Characters { get; set; }

        [DataMember]
        public int Placeables { get; set; }

        [DataMember]
        public int Segments { get; set; }

        [DataMember]
        public int Tags { get; set; }

        [DataMember]
        public int Words { get; set; }

    }
}
