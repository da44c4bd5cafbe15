/*
 * Describes a reference as a settable value plus the text placed before and after it.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model
{
    public interface IRef
    {
        string Value { get; set; }
        string AfterText { get; set; }
        string BeforeText { get; set; }
    }
}
