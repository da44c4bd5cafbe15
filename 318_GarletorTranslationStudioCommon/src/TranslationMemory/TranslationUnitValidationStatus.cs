/*
 * Outcome of validating a translation unit: valid, has errors or has warnings.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public enum TranslationUnitValidationStatus
	{
		IsValid,
		HasErrors,
		HasWarnings
	}
}
