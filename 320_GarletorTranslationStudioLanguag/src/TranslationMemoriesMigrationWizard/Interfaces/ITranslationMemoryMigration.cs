using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface ICloudTmSettings
	{
		string Name { get; set; }
		string Description { get; set; }
		string Copyright { get; set; }
		string Location { get; set; }
		string FieldTemplate { get; set; }
		string LanguageResourceRules { get; set; }
		CloudTmImportSettings ImportSettings { get; set; }
		List<IFileBasedTmSource> FileBasedTmSources { get; }
	}

	public interface ITranslationMemoryMigration
	{
		List<IFileBasedTmSource> FileBasedTmSourceFiles { get; }
		/// <summary>
		/// Chooses between one cloud TM in total, one per language pair or one per local TM.
		/// </summary>
		CloudTmCreationMode CloudTmCreationMode { get; set; }
		List<ICloudTmSettings> CloudTmConfiguration { get; }
	}
}
