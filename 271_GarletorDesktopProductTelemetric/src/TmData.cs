/*
 * Data contract for one translation memory usage event sent through AddTmTelemetrics, with the
 * sending application nested as ApplicationData. Every member is required, so the data contract
 * serializer rejects a message missing any of them, and Order fixes the element sequence.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.ProductTelemetrics.Contracts
{
    [DataContract]
    public class TmData
    {
        [DataMember(IsRequired = true, Order = 0)]
        public ApplicationData Application { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public DateTime Timestamp { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string TmProviderId { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string SourceLanguage { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string TargetLanguage { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public UsageCategory UsageCategory { get; set; }

        /// <summary>
        /// Counts are ints, so values above int.MaxValue cannot be carried; ReportTmData uses
        /// decimal for the same counts.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public int SegmentCount { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public int WordCount { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string UserId { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string UserUILanguage { get; set; }
    }
}
