/*
 * Report data that holds a project object instead of a path; DisplayType and UnitType serialize to
 * JSON as enum names, while Type has no converter attribute.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class ReportGeneratorData
	{
		public IProject Project { get; set; }
		public string ReportFolderPath { get; set; }
		public ReportType Type { get; set; }
		[JsonConverter(typeof(StringEnumConverter))]
		public DisplayType DisplayType { get; set; }
		[JsonConverter(typeof(StringEnumConverter))]
		public UnitType UnitType { get; set; }
		public List<LanguagePair> LanguagePairs { get; set; }
	}
}
