/*
 * Supplies the source and target languages and their language types; the types are nullable, so a
 * provider can leave them unset.
 */
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;

    internal interface ILanguageProvider
    {
        Language SourceLanguage { get; }
        Language TargetLanguage { get; }
        LanguageType? SourceLanguageType { get; }
        LanguageType? TargetLanguageType { get; }
    }
}
