/*
 * How local TMs group into cloud TMs, with SingleCloudTm as the default value 0.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model
{
	public enum CloudTmCreationMode
	{
		SingleCloudTm,
		OneCloudTmForEachLanguagePair,
		OneCloudTmForEachLocalTm
	}
}
