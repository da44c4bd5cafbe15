/*
 * Makes TQA marker insertion available on the document interface by forwarding the call to the
 * concrete document class.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Extensions
{
    public static class TranslatableDocumentExtensions
    {
        /// <summary>
        /// Casts to TranslatableDocument, so any other implementation of the interface throws
        /// InvalidCastException.
        /// </summary>
        public static void AddTQAMarker(this ITranslatableDocument translatableDocument, ContentRange range, IRevisionProperties tqa, out IAbstractContainerNode revision)
        {
            ((TranslatableDocument)translatableDocument).AddTQAMarker(range, tqa, out revision);
        }
    }
}
