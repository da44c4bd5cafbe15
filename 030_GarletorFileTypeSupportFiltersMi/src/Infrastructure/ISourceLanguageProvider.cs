/*
 * Supplies only the source language, for code that needs no target.
 */
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal interface ISourceLanguageProvider
    {
        Language SourceLanguage { get; }
    }
}
