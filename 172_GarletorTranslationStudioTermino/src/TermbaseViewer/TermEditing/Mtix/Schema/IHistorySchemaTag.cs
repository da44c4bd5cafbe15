using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Constants;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Schema
{
    /// <summary>
    /// Instances of tags implementing this interface describes 
    /// additional properties of a history.
    /// </summary>
    public interface IHistorySchemaTag : ISchemaTag
    {
        /// <summary>
        /// Says whether the history records origination or modification.
        /// </summary>
        HistoryType HistoryType{get;}
    }
}
