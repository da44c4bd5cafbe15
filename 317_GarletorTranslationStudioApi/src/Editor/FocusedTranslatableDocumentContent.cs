using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// An enum of document content reasons to be used when a focus change event is raised for a document.
    /// </summary>
    public enum FocusedTranslatableDocumentContent
    {
        /// <summary>
        /// No focus
        /// </summary>
        None,

        /// <summary>
        /// Represents the source content of a document.
        /// </summary>
        Source,

        /// <summary>
        /// Represents the target content of a document.
        /// </summary>
        Target
    }
}
