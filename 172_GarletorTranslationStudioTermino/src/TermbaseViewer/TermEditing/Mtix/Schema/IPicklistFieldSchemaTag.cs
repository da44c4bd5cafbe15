using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Schema
{
    /// <summary>
    /// Instances of tags implementing this interface describes additional properties of a field that can have a picklist.
    /// </summary>
    public interface IPicklistFieldSchemaTag : IFieldSchemaTag
    {
        /// <summary>
        /// The allowed values for this field, returned as an array.
        /// </summary>
        string[] PicklistValues{get;}
    }
}
