using System;

namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// Creates the terminology providers of the URIs it supports.
    /// </summary>
    public interface ITerminologyProviderFactory
    {
        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri);
    }
}
