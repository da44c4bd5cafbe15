using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// The settings of a project template to create or update on the server.
	/// </summary>
	public class TemplateSettings
	{
		public bool EnableSegmentLockTask { get; set; }

		public List<SegmentLockingSetting> SegmentLockingSettings { get; set; }

		public bool EnableGarletorXliffAnalysisReport { get; set; }

		public string SourceLanguageCode { get; set; }

		public List<string> TargetLanguageCodes { get; set; }

		public List<TranslationMemorySettings> TranslationMemories { get; set; }

		public List<TermbaseSettings> Termbases { get; set; }
	}
}
