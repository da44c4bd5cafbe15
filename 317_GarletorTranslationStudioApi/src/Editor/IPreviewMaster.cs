/*
 * Declares attaching and detaching a translatable document as the preview's context.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IPreviewMaster
    {

        void SetDocumentContext(ITranslatableDocument document);

        void RemoveDocumentContext(ITranslatableDocument document);
    }
}
