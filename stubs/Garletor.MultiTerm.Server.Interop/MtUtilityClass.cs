// Stand-in for the terminology engine's server interop (a native host that isn't here): MtUtilityClass, the class that makes
// a MtUtility. The engine is not installed here, so making one fails with "class not registered".
namespace Garletor.MultiTerm.Server.Interop
{
    public class MtUtilityClass : MtUtility
    {
        public MtUtilityClass()
        {
            throw NotRegistered.Error("MtUtility");
        }

        public virtual void PrepareEncryption(string cookie) => throw NotRegistered.Error("MtUtility");

        public virtual string EncryptConcepts(string cookie, int startingConcept, out int encryptedConcepts, out int lastUsedConceptID) => throw NotRegistered.Error("MtUtility");

        public virtual void ValidateEncryption(string cookie, bool readOnly, int expiryDate) => throw NotRegistered.Error("MtUtility");

        public virtual void CancelEncryption(string cookie) => throw NotRegistered.Error("MtUtility");
    }
}
