/*
 * Filter, paging and display options for the profile listing call, exposed to
 * TranslationProfileService as a name-to-value dictionary for UrlBuilder.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.TranslationProfile.QueryParameters
{
    public class TranslationProfilesQueryParameters
    {
		public int? Page { get; set; }
		public int? PageSize { get; set; }
		public string Source { get; set; }
		public string Target { get; set; }
		public string ResourceId { get; set; }
		public string ShowPermissions { get; set; }
		public string Location { get; set; }
		public string Name { get; set; }
		public int? Top { get; set; }
		public int? Skip { get; set; }
		public string Ancestor { get; set; }
		public bool? ShowPath { get; set; }
		public string Strategy { get; set; }
		public string Folder { get; set; }
		public string AccessQuery { get; set; }

		/// <summary>
		/// Expression-bodied, so each read builds a new dictionary from the current property
		/// values. The keys are the PascalCase property names, and unset properties are still
		/// present as keys with null values, for example Page = 2 with the other fourteen keys
		/// null.
		/// </summary>
		public Dictionary<string, object> UrlParamMapping => new Dictionary<string, object>
        {
			{ "Page", Page },
			{ "PageSize", PageSize },
			{ "Source", Source },
			{ "Target", Target },
			{ "ResourceId", ResourceId },
			{ "ShowPermissions", ShowPermissions },
			{ "Location", Location },
			{ "Name", Name },
			{ "Top", Top },
			{ "Skip", Skip },
			{ "Ancestor", Ancestor },
			{ "ShowPath", ShowPath },
			{ "Strategy", Strategy },
			{ "Folder", Folder },
			{ "AccessQuery", AccessQuery }        };
	}
}
