/*
 * Declares a text filter: source and target text, case sensitivity and a regular-expression flag.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ITextFilterDefinition
    {
        string SourceText { get; }

        string TargetText { get; }

        bool CaseSensitive { get; }

        bool IsRegularExpression { get; }
    }
}
