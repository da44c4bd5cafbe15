/*
 * Records one analysis run: an identifier, a file count, language pairs as text and a date.
 */
using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class ThrottleData
	{
		public int Id { get; set; }
		public int NumberOfFiles { get; set; }
		public string LanguagePairs { get; set; }
		public DateTime AnalysisDate { get; set; }
	}
}
