/*
 * A platform service that exposes the terminology provider credential store through a read-only
 * property.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	public interface ITerminologyProviderService : IService
	{
		TerminologyProviderCredentialStore TerminologyCredentialStore { get; }
	}
}
