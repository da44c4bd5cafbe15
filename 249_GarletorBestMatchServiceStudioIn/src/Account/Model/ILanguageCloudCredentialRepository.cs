/*
 * Contract for saving credential data, with a flag for whether to persist it, and for rebuilding
 * it from either an XML element or a string.
 */
using System.Xml.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Model
{
    public interface ILanguageCloudCredentialRepository
    {
        void Save(CredentialData credentials, bool persist);

        CredentialData Load(XElement element);

        CredentialData Load(string credentialString);
    }
}
