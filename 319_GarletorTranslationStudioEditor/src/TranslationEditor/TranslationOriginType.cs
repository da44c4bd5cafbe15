/*
 * Kinds of translation origin, ending with an Unknown value.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal enum TranslationOriginType
{
		Interactive,
		Context,
		Machine,
		TM,
		AutoPropagation,
		Source,
		AutomatedAligned,
		Unknown
}
