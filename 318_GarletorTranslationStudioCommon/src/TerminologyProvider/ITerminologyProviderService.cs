/*
 * Service that exposes the credential store used by terminology providers.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Common.TerminologyProvider
{
    public interface ITerminologyProviderService : IService
    {
        TerminologyProviderCredentialStore TerminologyCredentialStore { get; }
    }
}
