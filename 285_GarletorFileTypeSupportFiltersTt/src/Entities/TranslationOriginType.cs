/*
 * Lists translation origins; Undefined, being zero, is the default value.
 */
namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
	public enum TranslationOriginType
	{
		Undefined = 0,
		Manual,
		Batch100,
		BatchFuzzy,
		XTranslate,
		MachineTranslation,
		Untranslated
	}
}
