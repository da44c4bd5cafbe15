/*
 * A server project template's settings as read back; beyond what TemplateSettings sends on save,
 * they add sub-task templates, translation memory task settings and one settings bundle per target
 * language.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// The settings a server project template holds.
	/// </summary>
	public class ProjectTemplateDetails
	{
		public bool EnableSegmentLockTask { get; set; }

		public List<SegmentLockingSetting> SegmentLockingSettings { get; set; }

		public bool EnableGarletorXliffAnalysisReport { get; set; }

		public string SourceLanguageCode { get; set; }

		public List<string> TargetLanguageCodes { get; set; }

		public List<TranslationMemoryDetails> TranslationMemories { get; set; }

		public List<TermbasesDetails> Termbases { get; set; }

		public List<SubTaskTemplate> SubTaskTemplates { get; set; }

		/// <summary>
		/// The class has no members, so only whether this is null says anything.
		/// </summary>
		public ProjectTranslationMemoryTaskSettings ProjectTranslationMemoryTaskSettings { get; set; }

		public List<TargetLanguageSettingsBundle> TargetLanguageSettingsBundles { get; set; }
	}
}
