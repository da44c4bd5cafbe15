// Stand-in for the terminology engine's server interop (a native host that isn't here): MtUtility, the utility object: encrypting a termbase's entries;
// only the members its callers use. MtUtilityClass makes one.
namespace Garletor.MultiTerm.Server.Interop
{
    public interface MtUtility
    {
        void PrepareEncryption(string cookie);
        string EncryptConcepts(string cookie, int startingConcept, out int encryptedConcepts, out int lastUsedConceptID);
        void ValidateEncryption(string cookie, bool readOnly, int expiryDate);
        void CancelEncryption(string cookie);
    }
}
