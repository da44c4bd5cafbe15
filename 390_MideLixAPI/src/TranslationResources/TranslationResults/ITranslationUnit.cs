using MideLix.BcmLite;

namespace MideLix.API.TranslationResources.TranslationResults
{
    /// <summary>
    /// A translation unit of a translation memory as plug-ins see it: its source and target in one fragment.
    /// </summary>
    public interface ITranslationUnit
    {
        DocumentFragment Translation { get; }
    }
}
