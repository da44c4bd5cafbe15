// Stand-in for the terminology engine's server interop (a native host that isn't here): MtServerClass, the class that makes
// a MtServer. The engine is not installed here, so making one fails with "class not registered".
using System;

namespace Garletor.MultiTerm.Server.Interop
{
    public class MtServerClass : MtServer
    {
        public MtServerClass()
        {
            // Every construction throws, even where the engine is registered, whereas a COM
            // interop class would then get the server object from its class factory. A derived
            // class must also run this constructor, so no instance exists: LogIn never hands out
            // the cookie that every other member but SetExclusiveAccess, CreateJetMaster,
            // AddTermbaseFromFile and the IsTermbaseFileUpToDate pair takes.
            throw NotRegistered.Error("MtServer");
        }

        public virtual mtPrivilege LogIn(string serverAddress, string userId, string password, bool fromOnline, string clientGUID, string clientMachine, bool windowsUser, out string cookie, out int uid) => throw NotRegistered.Error("MtServer");

        public virtual bool LogOut(string cookie) => throw NotRegistered.Error("MtServer");

        public virtual bool DisconnectUser(string cookie) => throw NotRegistered.Error("MtServer");

        public virtual string GetTermbases(string cookie) => throw NotRegistered.Error("MtServer");

        public virtual void ConfigureDatabaseServerParamters(string cookie, mtDatabaseType databaseType, string location, string userId, string password) => throw NotRegistered.Error("MtServer");

        public virtual bool Connect(string cookie, string termbaseName, out int uid, out string databaseName) => throw NotRegistered.Error("MtServer");

        public virtual bool Create(string cookie, string termbaseName, string description, string path, string definition) => throw NotRegistered.Error("MtServer");

        public virtual bool CreateWithOptionalDefaultObjects(string cookie, string termbaseName, string description, string path, string definition, bool addDefaultCatalogObjects) => throw NotRegistered.Error("MtServer");

        public virtual bool Delete(string cookie, string termbaseName) => throw NotRegistered.Error("MtServer");

        public virtual bool DeleteEx(string cookie, string termbaseName, bool deleteDbObjects) => throw NotRegistered.Error("MtServer");

        public virtual void CreateJetMaster(string userId, string password) => throw NotRegistered.Error("MtServer");

        public virtual string ServerStatistics(string cookie) => throw NotRegistered.Error("MtServer");

        public virtual bool TermbaseExists(string cookie, string termbase) => throw NotRegistered.Error("MtServer");

        public virtual void SetExclusiveAccess(bool exclusive) => throw NotRegistered.Error("MtServer");

        public virtual string GetXmlFromResources(string cookie, string objectName) => throw NotRegistered.Error("MtServer");

        public virtual string GetConnectedUsers(string cookie) => throw NotRegistered.Error("MtServer");

        public virtual void Disconnect(string cookie, string physicalDBName) => throw NotRegistered.Error("MtServer");

        public virtual string GetUsageReport(string cookie, string userNames, DateTime startDate, DateTime endDate, bool perDay, bool xmlFormat) => throw NotRegistered.Error("MtServer");

        public virtual void AddTermbaseFromFile(string guid, string name, string description, string filePath, string machineName) => throw NotRegistered.Error("MtServer");

        public virtual bool IsTermbaseFileUpToDate(string guid, string filePath) => throw NotRegistered.Error("MtServer");

        public virtual bool IsTermbaseFileUpToDateEx(string guid, string filePath, out bool updateable, out bool newerVersion) => throw NotRegistered.Error("MtServer");
    }
}
