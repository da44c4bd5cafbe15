using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Common.Conditions
{
    /// <summary>
    /// Holds while the editor's active document is a translatable document of a project that is not secure.
    /// </summary>
    public interface ISecureProjectActiveDocumentCondition : IActiveDocumentCondition<ITranslatableDocument>
    {
    }
}
