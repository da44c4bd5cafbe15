/*
 * Modes an atomic filter expression dialog can open in: add, insert or edit.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	public enum AtomicExpressionDialogMode
	{
		Add,
		Insert,
		Edit
	}
}
