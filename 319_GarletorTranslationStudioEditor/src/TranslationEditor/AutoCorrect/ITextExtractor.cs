/*
 * Turns a bilingual segment into a plain-text string for autocorrect.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

internal interface ITextExtractor
{
		string GetPlainText(ISegment segment);
}
