// Stand-in for the terminology engine's server interop (a native host that isn't here): MtCatalogServer, the catalog object: a termbase's catalog objects (layouts, filters, import and export definitions) as XML;
// only the members its callers use. MtCatalogServerClass makes one.
namespace Garletor.MultiTerm.Server.Interop
{
    public interface MtCatalogServer
    {
        string GetCatalogXMLRepresentation(string cookie, int userActingID, bool needDescription);
        string GetCatalogXMLRepresentationForType(string cookie, int userActingID, int objectType, bool needDescription);
        string GetObjectXMLRepresentation(string cookie, int userActingID, int objectID);
        int AddObjForUser(string cookie, int userActingID, int ownerID, string name, int objectType, string description);
        int AddObjForRole(string cookie, int userActingID, int ownerRoleID, string name, int objectType, string description);
        void UpdateForUser(string cookie, int userActingID, int objectID, int ownerID, string name, string description);
        void UpdateForRole(string cookie, int userActingID, int objectID, int roleOwnerID, string name, string description);
        void RemoveAllForUser(string cookie, int userActingID, int ownerID);
        void RemoveAllForRole(string cookie, int userActingID, int roleOwnerID);
        void RemoveObj(string cookie, int userActingID, int objectID);
        void PutObjectXMLRepresentation(string cookie, int userActingID, int objectID, string xml);
        void AddSystemObject(string cookie, string name, string xml, int type);
        void AddCopyOfSystemObject(string cookie, string name, string description, string xml, int type);
        void UpdateObjectVersion(string cookie, int objectID, int version);
    }
}
