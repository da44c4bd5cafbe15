/*
 * Describes one benefit of a subscription template: a quota with its type and unit, and a price
 * per unit. Its JSON keys follow the C# names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.BestMatchService.Contracts.Subscription
{
    /// <summary>
    /// Represents a contract for benefit template data.
    /// </summary>
    public class BenefitTemplateContract
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string UnitSpecification { get; set; }
        /// <summary>
        /// A long, so quotas beyond int range fit; if absent from the JSON, it stays 0.
        /// </summary>
        public long Quota { get; set; }
        public string QuotaType { get; set; }
        public double UnitPrice { get; set; }
        public string ReferenceId { get; set; }
    }
}
