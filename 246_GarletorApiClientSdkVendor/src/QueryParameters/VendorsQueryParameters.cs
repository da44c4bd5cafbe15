/*
 * Holds paging, sorting and permission options for the vendor list and exposes them as a map keyed
 * by property name for the query string.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Vendor.QueryParameters
{
    public class VendorsQueryParameters
    {
        public bool ShowPermissions { get; set; }
        public int? Top { get; set; }
        public int? Skip { get; set; }
        public string SortField { get; set; }
        public string SortOrder { get; set; }

        /// <summary>
        /// Rebuilt on every read; unset Top, Skip or sort values enter the map as null.
        /// </summary>
        public Dictionary<string, object> UrlParamMapping => new Dictionary<string, object>
        {
            { nameof(this.ShowPermissions), this.ShowPermissions},
            { nameof(this.Top), this.Top},
            { nameof(this.Skip), this.Skip},
            { nameof(this.SortField), this.SortField},
            { nameof(this.SortOrder), this.SortOrder}
        };

    }
 
}
