/*
 * Describes a translation memory by name, language pairs, file path and a server flag.
 */
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class TranslationMemoryInfo
	{
		public string Name { get; set; }
		public List<string> LanguagePairs { get; set; }
		public string Path { get; set; }
		public bool IsServer { get; set; }
	}
}
