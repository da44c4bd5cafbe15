namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// This interface defines the configuration of a translatable document editor.
    /// </summary>
    public interface ITranslatableDocumentEditorConfiguration : IEditorConfiguration
    {
        /// <summary>
        /// Gets the editor.
        /// </summary>
        new ITranslatableDocumentEditor Editor { get; }

        /// <summary>
        /// Gets if this configuration should be opened in view mode or in edit mode.
        /// </summary>
        OpenDocumentMode OpenDocumentMode { get; }
    }
}
