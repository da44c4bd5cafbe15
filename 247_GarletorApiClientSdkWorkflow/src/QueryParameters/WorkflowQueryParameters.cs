/*
 * Collects the optional filter, paging, sorting and display settings for the workflow list call
 * and exposes them as one name-to-value map. WorkflowService.GetWorkflowListAsync passes
 * UrlParamMapping to UrlBuilder.BuildWithParameters, which builds the request URL from it. All 25
 * properties appear in the map whether they are set or not; unset ones are null entries.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Workflow.QueryParameters
{
    /// <summary>
    /// Adding a property here is not enough: it also needs an entry in UrlParamMapping, or its
    /// value never reaches the URL.
    /// </summary>
    public class WorkflowQueryParameters 
    {
    
                /// <summary>
                /// Default:
                /// 100
                /// Example:
                /// 100
                /// </summary>
                public Nullable<Int32> Top { get; set; }
                /// <summary>
                /// Example:
                /// 0
                /// </summary>
                public Nullable<Int32> Skip { get; set; }
                /// <summary>
                /// Example:
                /// name asc
                /// </summary>
                public string Name { get; set; }
                /// <summary>
                /// Example:
                /// preprod-template
                /// </summary>
                public string WorkflowTemplateId { get; set; }
                /// <summary>
                /// A generic source language filter.
                /// </summary>
                public ICollection<string> SourceLanguage { get; set; } 
                /// <summary>
                /// A generic target language filter.
                /// </summary>
                public ICollection<string> TargetLanguage { get; set; } 
                /// <summary>
                /// returns the full path of the requested resource
                /// </summary>
                public Nullable<bool> ShowPath { get; set; }
                /// <summary>
                /// returns the user's granted permissions
                /// </summary>
                public Nullable<bool> ShowPermissions { get; set; }
                public string Location { get; set; }
                /// <summary>
                /// CreatedStart and CreatedEnd bound a creation range as plain strings. The client
                /// does no date parsing and no start-before-end check.
                /// </summary>
                public string CreatedStart { get; set; }
                public string CreatedEnd { get; set; }
                /// <summary>
                /// requires Workflow SearchQuery For Workflows license.
                /// </summary>
                public string SearchQuery { get; set; }
                public string Description { get; set; }
                /// <summary>
                /// SortField and SortOrder are passed through unchanged; neither the field name nor
                /// the order value is checked here.
                /// </summary>
                public string SortField { get; set; }
                public Nullable<bool> ShowAssigneeName { get; set; }
                public string SortOrder { get; set; }
                public Nullable<bool> ShowResourceProperties { get; set; }
                public Nullable<bool> ShowAccessGrants { get; set; }
                /// <summary>
                /// Page and Pagesize form a second paging pair beside Top and Skip. All four are
                /// sent when set, and nothing here prevents both pairs from being used together.
                /// </summary>
                public Nullable<Int32> Page { get; set; }
                public Nullable<Int32> Pagesize { get; set; }
                /// <summary>
                /// LastModifiedStart and LastModifiedEnd are an unparsed string range, like the
                /// creation dates.
                /// </summary>
                public string LastModifiedStart { get; set; }
                public string LastModifiedEnd { get; set; }
                public string Ancestor { get; set; }
                /// <summary>
                /// A list of workflow-ids separated by comma.
                /// </summary>
                public string WorkflowIds { get; set; }
                public string AccessQuery { get; set; } 

		/// <summary>
		/// Maps parameters to url placeholder, allows custom serialization
		/// </summary>
		public Dictionary<string, object> UrlParamMapping
		{
			// Builds a new dictionary on every read. A map taken earlier does not see later
			// property changes, and edits to the map do not flow back into the properties.
			get
			{
				// Keys are exactly the C# property names, including the lower-case s in
				// "Pagesize". For example, with Top = 50 and nothing else set, the map holds
				// {"Top", 50}, {"Skip", null} and 23 more null entries. Collections such as
				// SourceLanguage go in as the collection object itself, not as a joined string.
				return new Dictionary<string, object>()
				{
                    
                    { "Top", Top },
                    { "Skip", Skip },
                    { "Name", Name },
                    { "WorkflowTemplateId", WorkflowTemplateId },
                    { "SourceLanguage", SourceLanguage },
                    { "TargetLanguage", TargetLanguage },
                    { "ShowPath", ShowPath },
                    { "ShowPermissions", ShowPermissions },
                    { "Location", Location },
                    { "CreatedStart", CreatedStart },
                    { "CreatedEnd", CreatedEnd },
                    { "SearchQuery", SearchQuery },
                    { "Description", Description },
                    { "SortField", SortField },
                    { "ShowAssigneeName", ShowAssigneeName },
                    { "SortOrder", SortOrder },
                    { "ShowResourceProperties", ShowResourceProperties },
                    { "ShowAccessGrants", ShowAccessGrants },
                    { "Page", Page },
                    { "Pagesize", Pagesize },
                    { "LastModifiedStart", LastModifiedStart },
                    { "LastModifiedEnd", LastModifiedEnd },
                    { "Ancestor", Ancestor },
                    { "WorkflowIds", WorkflowIds },
                    { "AccessQuery", AccessQuery },
				};
			}
		}
		

    }
}
