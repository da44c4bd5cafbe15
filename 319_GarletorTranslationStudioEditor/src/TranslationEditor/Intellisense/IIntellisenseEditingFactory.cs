/*
 * Creates an intellisense editing session for a side-by-side document editing view.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public interface IIntellisenseEditingFactory
{
		IIntellisenseEditing CreateIntellisenseEditing(ISideBySideDocumentEditingView view);
}
