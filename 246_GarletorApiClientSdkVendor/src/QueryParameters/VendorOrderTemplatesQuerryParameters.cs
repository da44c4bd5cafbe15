/*
 * Collects the filter, paging and sorting options for the vendor order template list and turns
 * them into a name-to-value map used to build the query string.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Vendor.QueryParameters
{
    public class VendorOrderTemplatesQuerryParameters
    {
        public bool ShowPermissions { get; set; }
        public int? Top { get; set; }
        public int? Skip { get; set; }
        public string SortField { get; set; }
        public string SortOrder { get; set; }
        public string VendorId { get; set; }
        public string SourceLanguageCode { get; set; }

        public string TargetLanguageCode { get; set; }

        public string ServiceTypeId { get; set; }

        public string[] VendorOrderTemplateIds { get; set; }


        /// <summary>
        /// Built anew on each read, so it always reflects the current values. VendorId goes under
        /// the key Vendor, not its property name. The ids are joined with the key between them, so
        /// a and b give a&amp;VendorOrderTemplateIds=b; null ids give an empty string.
        /// </summary>
        public Dictionary<string, object> UrlParamMapping => new Dictionary<string, object>
        {
            {nameof(this.ShowPermissions), this.ShowPermissions},
            {nameof(this.Top), this.Top},
            {nameof(this.Skip), this.Skip},
            {nameof(this.SortField), this.SortField},
            {nameof(this.SortOrder), this.SortOrder},
            {"Vendor", this.VendorId},
            {nameof(this.SourceLanguageCode), this.SourceLanguageCode},
            {nameof(this.TargetLanguageCode), this.TargetLanguageCode},
            {nameof(this.ServiceTypeId), this.ServiceTypeId},
            {nameof(this.VendorOrderTemplateIds),this.VendorOrderTemplateIds== null ? string.Empty: string.Join("&VendorOrderTemplateIds=", this.VendorOrderTemplateIds)},
        };

    }



    


}
