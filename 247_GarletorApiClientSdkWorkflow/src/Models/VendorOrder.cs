/*
 * Describes a vendor order attached to a workflow entity. Its template, quote, service type and
 * pricing model are referenced by id strings, and it also lists the tasks it covers and a due
 * date.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class VendorOrder
    {
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("vendorOrderTemplateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string VendorOrderTemplateId { get; set; }
        [JsonProperty("quoteId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string QuoteId { get; set; }
        [JsonProperty("serviceTypeId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string ServiceTypeId { get; set; }
        /// <summary>
        /// Holds task ids only, not task objects.
        /// </summary>
        [JsonProperty("taskIds", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<string> TaskIds { get; set; }
        [JsonProperty("pricingModelId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string PricingModelId { get; set; }
        /// <summary>
        /// Kept as a plain string. WorkflowService.UpdateVendorOrderWithDueByAsync changes this
        /// value by sending a new dueBy string to the order's own endpoint, which is addressed by
        /// project id and order id.
        /// </summary>
        [JsonProperty("dueBy", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string DueBy { get; set; }
    }
}
