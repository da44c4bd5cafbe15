/*
 * Replaces the content of a given row in a framework document with new text.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    public interface IDocumentRowUpdater
    {
        void SetRowContent(string newText, IRowInfo row, IFrameworkDocument frameworkDocument);
    }
}
