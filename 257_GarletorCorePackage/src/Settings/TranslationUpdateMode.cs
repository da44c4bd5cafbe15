/*
 * Three modes, 0 to 2, for handling an existing translation.
 */
namespace Garletor.Core.Package.Settings
{
	public enum TranslationUpdateMode
	{
		KeepExistingTranslation = 0,
		OverwriteExistingTranslationIfBetterMatch = 1,
		OverwriteExistingTranslation = 2
	}
}
