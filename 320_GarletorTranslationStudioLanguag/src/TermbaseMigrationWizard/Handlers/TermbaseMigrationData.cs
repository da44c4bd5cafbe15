namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers
{
	using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;

	/// <summary>
	/// What the migration chain knows of one termbase as it goes: the termbase to migrate, the run's temporary
	/// folder, the definition file written for it and the id the cloud gave it.
	/// </summary>
	public class TermbaseMigrationData
	{
		public CloudTermbaseData Input { get; set; }

		public string TempFolder { get; set; }

		public string XdtFilePath { get; set; }

		public string CloudTermbaseId { get; set; }
	}
}
