using System;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// A translation provider in a project cascade, named by its address and state.
    /// </summary>
    public interface ITranslationProviderItem
    {
        Uri Uri { get; set; }

        string State { get; set; }

        bool Enabled { get; set; }

        bool NeedsMaintainance { get; set; }

        TranslationMethod GetTranslationMethod();

        bool IsMachineTranslation();

        bool IsTranslationMemory();

        bool IsFileBasedTranslationMemory();

        bool IsAnyTMFileBasedTranslationMemory();

        bool IsServerBasedTranslationMemory();
    }
}
