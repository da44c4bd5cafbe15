/*
 * Decides whether a provider's WinForms UI handles file-based translation memories by asking it
 * about a fixed, read-only list of two URIs; support for either one is enough.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;
namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    public static class FileBasedProviderHelper
    {
        internal static readonly IList<Uri> FileBasedTranslationProviders =
            new ReadOnlyCollection<Uri>(new List<Uri>()
            {
                new Uri("sdltm.file://test.com"),
                new Uri("anytm.sdltm.file://test.com")
            });

        public static bool IsProviderFileBasedTM(ITranslationProviderWinFormsUI provider)
        {
            // Any stops at the first URI the provider reports as supported, so a provider matching
            // only the second URI is still recognised.
            return FileBasedTranslationProviders.Any(pr => provider.SupportsTranslationProviderUri(pr));
        }
    }
}
