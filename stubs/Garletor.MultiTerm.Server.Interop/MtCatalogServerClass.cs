// Stand-in for the terminology engine's server interop (a native host that isn't here): MtCatalogServerClass, the class that makes
// a MtCatalogServer. The engine is not installed here, so making one fails with "class not registered".
namespace Garletor.MultiTerm.Server.Interop
{
    public class MtCatalogServerClass : MtCatalogServer
    {
        public MtCatalogServerClass()
        {
            // Every construction throws, even on a machine where the engine is registered, whereas
            // a COM interop class there gets the object from its class factory. A derived class
            // must run this constructor too, so no instance can exist and none of the members
            // below is ever reached.
            throw NotRegistered.Error("MtCatalogServer");
        }

        public virtual string GetCatalogXMLRepresentation(string cookie, int userActingID, bool needDescription) => throw NotRegistered.Error("MtCatalogServer");

        public virtual string GetCatalogXMLRepresentationForType(string cookie, int userActingID, int objectType, bool needDescription) => throw NotRegistered.Error("MtCatalogServer");

        public virtual string GetObjectXMLRepresentation(string cookie, int userActingID, int objectID) => throw NotRegistered.Error("MtCatalogServer");

        public virtual int AddObjForUser(string cookie, int userActingID, int ownerID, string name, int objectType, string description) => throw NotRegistered.Error("MtCatalogServer");

        public virtual int AddObjForRole(string cookie, int userActingID, int ownerRoleID, string name, int objectType, string description) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void UpdateForUser(string cookie, int userActingID, int objectID, int ownerID, string name, string description) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void UpdateForRole(string cookie, int userActingID, int objectID, int roleOwnerID, string name, string description) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void RemoveAllForUser(string cookie, int userActingID, int ownerID) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void RemoveAllForRole(string cookie, int userActingID, int roleOwnerID) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void RemoveObj(string cookie, int userActingID, int objectID) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void PutObjectXMLRepresentation(string cookie, int userActingID, int objectID, string xml) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void AddSystemObject(string cookie, string name, string xml, int type) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void AddCopyOfSystemObject(string cookie, string name, string description, string xml, int type) => throw NotRegistered.Error("MtCatalogServer");

        public virtual void UpdateObjectVersion(string cookie, int objectID, int version) => throw NotRegistered.Error("MtCatalogServer");
    }
}
