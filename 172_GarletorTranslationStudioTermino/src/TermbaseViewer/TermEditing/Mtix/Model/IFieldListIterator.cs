using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model
{
    /// <summary>
    /// Interface to iterate through definition fields
    /// </summary>
    public interface IFieldListIterator : IDefinitionLevelListIterator
    {
        /// <summary>
        /// Get the current field
        /// </summary>
        Field CurrentField();
    }
}
