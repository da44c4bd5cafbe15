using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model
{
    /// <summary>
    /// Interface to iterate through definition indexes
    /// </summary>
    public interface IIndexListIterator : IDefinitionLevelListIterator
    {
        /// <summary>
        /// Get the current index
        /// </summary>
        Index CurrentIndex();
    }
}
