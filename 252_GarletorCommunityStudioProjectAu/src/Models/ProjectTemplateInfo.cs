/*
 * Template description: name, identifier, paths, languages and translation memories, whose list
 * starts empty.
 */
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class ProjectTemplateInfo
	{
		public string Name { get; set; }
		/// <summary>
		/// Parsed with new Guid during analysis, so it must hold GUID text.
		/// </summary>
		public string Id { get; set; }
		public string FilePath { get; set; }
		public string LocalDataFolder { get; set; }
		public string ProjectLocation { get; set; }
		public LanguageInfo SourceLanguage { get; set; }
		public List<LanguageInfo> TargetLanguages { get; set; }
		public List<TranslationMemoryInfo> TranslationMemories { get; set; } = new List<TranslationMemoryInfo>();
	}
}
