/*
 * Internal kind of change made to a translation unit: none, edit or delete.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	enum TuChangeType
	{
		None,
		Edit,
		Delete
	}
}
