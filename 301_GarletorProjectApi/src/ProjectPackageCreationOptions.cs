namespace Garletor.ProjectApi
{
	/// <summary>
	/// What a project package carries besides the files and tasks it is made for, as the project
	/// package wizard chooses it; handed to the create project package operation with the tasks,
	/// the package name and its comment.
	/// </summary>
	public class ProjectPackageCreationOptions
	{
		public ProjectTranslationMemoryOptions ProjectTranslationMemoryOptions { get; set; }

		public bool IncludeMainTranslationMemories { get; set; }

		public bool RemoveServerBasedTranslationMemories { get; set; }

		public bool IncludeAutoSuggestDictionaries { get; set; }

		public bool IncludeTermbases { get; set; }

		public bool IncludeTermbasesForLegacyStudio { get; set; }

		public bool IncludeReports { get; set; }

		public bool IncludeExistingReports { get; set; }

		public bool RecomputeAnalysisStatistics { get; set; }

		public bool RemoveAutomatedTranslationProviders { get; set; }
	}
}
