using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Schema
{
    /// <summary>
    /// Instances of tags implementing this interface describes 
    /// additional properties of a field.
    /// </summary>
    public interface IFieldSchemaTag : ISchemaTag
    {
        string FieldName{get;}
        /// <summary>
        /// Tells whether this field may hold cross-references.
        /// </summary>
        bool XrefEnabled { get; }
    }
}
