// Stand-in for the terminology engine's server interop (a native host that isn't here): MtServer, the terminology server object: sign-in, termbases on the server and their files;
// only the members its callers use. MtServerClass makes one.
using System;

namespace Garletor.MultiTerm.Server.Interop
{
    public interface MtServer
    {
        mtPrivilege LogIn(string serverAddress, string userId, string password, bool fromOnline, string clientGUID, string clientMachine, bool windowsUser, out string cookie, out int uid);
        bool LogOut(string cookie);
        bool DisconnectUser(string cookie);
        string GetTermbases(string cookie);
        void ConfigureDatabaseServerParamters(string cookie, mtDatabaseType databaseType, string location, string userId, string password);
        bool Connect(string cookie, string termbaseName, out int uid, out string databaseName);
        bool Create(string cookie, string termbaseName, string description, string path, string definition);
        bool CreateWithOptionalDefaultObjects(string cookie, string termbaseName, string description, string path, string definition, bool addDefaultCatalogObjects);
        bool Delete(string cookie, string termbaseName);
        bool DeleteEx(string cookie, string termbaseName, bool deleteDbObjects);
        void CreateJetMaster(string userId, string password);
        string ServerStatistics(string cookie);
        bool TermbaseExists(string cookie, string termbase);
        void SetExclusiveAccess(bool exclusive);
        string GetXmlFromResources(string cookie, string objectName);
        string GetConnectedUsers(string cookie);
        void Disconnect(string cookie, string physicalDBName);
        string GetUsageReport(string cookie, string userNames, DateTime startDate, DateTime endDate, bool perDay, bool xmlFormat);
        void AddTermbaseFromFile(string guid, string name, string description, string filePath, string machineName);
        bool IsTermbaseFileUpToDate(string guid, string filePath);
        bool IsTermbaseFileUpToDateEx(string guid, string filePath, out bool updateable, out bool newerVersion);
    }
}
