using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Schema
{
    /// <summary>
    /// Instances of tags implementing this interface describes 
    /// additional properties of a index.
    /// </summary>
    public interface IIndexSchemaTag : ISchemaTag
    {
        /// <summary>
        /// The name and locale of the index this tag describes.
        /// </summary>
        string IndexName {get;}
        string IndexLocale {get;}        
    }
}
