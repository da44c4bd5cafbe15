/*
 * Report request data: a project path, an output folder, report, display and unit kinds, and
 * language pairs; the three enums go to and from JSON as names, not numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class GenerateReport
	{
		public string ProjectLocalPath { get; set; }
		public string ReportFolderPath { get; set; }
		[JsonConverter(typeof(StringEnumConverter))]
		public ReportType Type { get; set; }
		[JsonConverter(typeof(StringEnumConverter))]
		public DisplayType DisplayType { get; set; }
		[JsonConverter(typeof(StringEnumConverter))]
		public UnitType UnitType { get; set; }
		public List<LanguagePair> LanguagePairs { get; set; }
	}
}
