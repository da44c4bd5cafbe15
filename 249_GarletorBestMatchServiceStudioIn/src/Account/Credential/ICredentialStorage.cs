/*
 * Declares storage for one saved credential set: read it, persist a new one, or clear it.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential
{
    public interface ICredentialStorage
    {
        void Clear();

        CredentialData Read();

        void Persist(CredentialData credential);
    }
}
