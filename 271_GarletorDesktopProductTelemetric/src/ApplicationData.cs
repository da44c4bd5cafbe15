/*
 * Defines the data contract for the application that sent telemetry; Name must be present, but
 * Version may be omitted.
 */
using System.Runtime.Serialization;

namespace Garletor.Desktop.ProductTelemetrics.Contracts
{
    [DataContract]
    public class ApplicationData
    {
        [DataMember(IsRequired = true, Order = 0)]
        public string Name { get; set; }

        [DataMember(IsRequired = false, Order = 1)]
        public string Version { get; set; }
    }
}
