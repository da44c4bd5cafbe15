using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition;
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model
{
    /// <summary>
    /// Interface to iterate through definition terms
    /// </summary>
    public interface ITermListIterator : IDefinitionLevelListIterator
    {
        /// <summary>
        /// Get the current term
        /// </summary>
        Term CurrentTerm();
    }
}
