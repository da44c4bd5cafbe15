/*
 * Data contract for a reporting row of translation memory usage. Unlike TmData, it carries a long
 * Id, gives the application name and version as flat strings, names the usage category as a string
 * and holds the counts as decimals. Every member is required and has a fixed order.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.ProductTelemetrics.Contracts
{
    [DataContract]
    public class ReportTmData
    {
        [DataMember(IsRequired = true, Order = 0)]
        public long Id { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public DateTime CreationDate { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string TmProviderId { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string SourceLanguage { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string TargetLanguage { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string UsageCategoryName { get; set; }

        /// <summary>
        /// Decimal rather than the int used in TmData, so counts here can hold fractional values.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public decimal SegmentCount { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public decimal WordCount { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string ApplicationName { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string ApplicationVersion { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string InstanceId { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string UserId { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public string UserUILanguage { get; set; }
    }
}
