using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileTypeSettings.QueryParameters
{
    /// <summary>
    /// Query options for the settings list endpoints. Each property is one entry in
    /// UrlParamMapping.
    /// </summary>
    public class ConfigurationQueryParameters
    {
    	/// <summary>
    	/// Filter settings based on it's configuration location.
    	/// </summary>
    	public string Location { get; set; }

    	/// <summary>
    	/// Include settings stored in sub locations of the given location.
    	/// </summary>
    	public bool IncludeSubLocations { get; set; }

    	/// <summary>
    	/// Filter settings based on their name, type or formatType.
    	/// Text search is performed for the properties. If only some characters are provided as a filter, they will be matched to all properties.
    	/// For exact parameters matching add a filter to that property - $filter=type eq 'filetransfer'.
    	/// </summary>
    	public string Filter { get; set; }

    	/// <summary>
    	/// Limit number of records in the response. This is useful for big sets of returned data and you don't want to return all records or page them using skip.
    	/// </summary>
    	public int? Top { get; set; }

    	/// <summary>
    	/// Skip given number of records. This is useful for paging the items.
    	/// </summary>
    	public int? Skip { get; set; }

    	/// <summary>
    	/// Will fetch total number of records matching the selected query. Look for the "@garletor.count" property in the response (if true).
    	/// </summary>
    	public int? Count { get; set; }

    	/// <summary>
    	/// Takes a list of property names by which the results will be sorted. Default direction is ascending - add desc to the property name for descending direction.
    	/// </summary>
    	public string OrderBy { get; set; }

    	/// <summary>
    	/// Specify a list of settings relations to expand the entities in the response.
    	/// </summary>
    	public string Expand { get; set; }

    	/// <summary>
    	/// Filter for Configuration Definitions by FormatType.
    	/// Context Tags and Media Type definitions will also be added to the settings marked with filter.
    	/// </summary>
    	public string FormatType { get; set; }

    	/// <summary>
    	/// Filter settings from the locations higher in the hierarchy (i.e. parent locations).
    	/// </summary>
    	public string Ancestor { get; set; }

    	/// <summary>
    	/// AccessQuery is a single line of text specifying a filter expression which the results must respect.
    	/// </summary>
    	public string AccessQuery { get; set; }

    	/// <summary>
    	/// A new dictionary is built on every read, so changes to the returned map do not change
    	/// this object. Most keys carry a '$' prefix, but FormatType and Ancestor do not, so keep
    	/// each key exactly as the service expects it. IncludeSubLocations is a non-nullable bool,
    	/// so it always has a value, false by default. Top, Skip and Count stay null when they are
    	/// not set.
    	/// </summary>
    	public Dictionary<string, object> UrlParamMapping
		{
			get 
			{
				return new Dictionary<string, object>
				{
					{ "$Location", Location },
					{ "$IncludeSubLocations", IncludeSubLocations },
					{ "$Filter", Filter },
					{ "$Top", Top },
					{ "$Skip", Skip },
					{ "$Count", Count },
					{ "$OrderBy", OrderBy },
					{ "$Expand", Expand },
					{ "FormatType", FormatType },
					{ "Ancestor", Ancestor },
					{ "$AccessQuery", AccessQuery }
				};
			}
		}
    }
}
