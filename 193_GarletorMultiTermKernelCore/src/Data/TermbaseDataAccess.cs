/*
 * Declares the storage contracts the kernel uses. ITermbaseDataAccess works inside one termbase:
 * properties, blobs, counts, index statistics, concept locks, and creating, reading, updating and
 * removing catalog objects. ITermbaseManagerDataAccess works across termbases, looked up by
 * physical or friendly name, to create, describe, publish, list and delete them. TermbaseProperty
 * names the integer properties passed to GetTermbaseProperty and SetTermbaseProperty.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace Garletor.MultiTerm.Kernel.Core.Data
{
    public interface ITermbaseDataAccess
    {
        TermbaseAccessInfo GetAccessInfo();
        int GetTermbaseProperty(TermbaseProperty property);
        void SetTermbaseProperty(TermbaseProperty property, int value);
        string GetTermbaseInnerSchema();
        TermbaseBlob GetBlob(int blobId);
        int GetEntryCount();
        int GetBlobCount();
        IndexStatistics GetIndexStatistics(string indexName);
        LockInfo[] GetConceptLocks();
        string GetCatalogObjectXml(int objectID);
        bool ExistsNonSystemObjects();
        int AddCatalogObject(CatalogObjectType type, string name, string description, int userId, int roleId, bool isSystemObject);
        /// <summary>
        /// The nullable return lets an implementation report that there is no id, without using a
        /// sentinel value.
        /// </summary>
        int? GetSystemInputModelId();
        void SetCatalogObjectXml(int catalogObjectId, string objectXml);
        void RemoveAllCatalogObjectsForUser(int userID);
        void RemoveCatalogObject(int objectID);
        void UpdateCatalogObject(int objectID, string name, string description);
        /// <summary>
        /// The default, Database85, equals DatabaseVersion.CurrentMtDatabaseVersion, so a call that
        /// leaves out the version passes the current one.
        /// </summary>
        void UpdateCatalogObjectVersion(int objectID, DatabaseVersion version = DatabaseVersion.Database85);
        CatalogObject[] GetAllCatalogObjects(int userId, bool isSuperUser);
        CatalogObjectType GetCatalogObjectType(int objectID);
        void DeleteSessionLocks(string guid);
        string[] GetIndexNames();
    }

    public interface ITermbaseManagerDataAccess
    {
        void UpdateTermbaseNameAndDescription(string physicalTermbaseName, string friendlyName, string description);
        TermbaseDetails GetTermbaseDetails(string physicalTermbaseName);
        void SetTermbasePublished(string physicalTermbaseName, bool published);
        PhysicalTermbaseInfo GetPhysicalTermbaseInfo(string physicalTermbaseName);
        string CreateNewTermbase(Guid uniqueId, string name, string description, string termbaseDefinitionXml, bool addDefaultCatalogObjects, string creatorUserId);
        string GetPhysicalTermbaseName(string friendlyTermbaseName);
        bool ExistsTermbase(string termbaseName, bool checkPublished);
        /// <summary>
        /// The overloads are chosen by argument type: one selects termbases by published state, the
        /// other by their Guid ids.
        /// </summary>
        TermbaseDetails[] GetTermbases(bool includeNonPublishedTermbases);
        TermbaseDetails[] GetTermbases(IEnumerable<Guid> ids);
        void DeleteTermbase(string physicalName, bool deleteDatabase);
    }

    public enum TermbaseProperty
    {
        ChangeDate = 1,
        SortOptions = 2,
        ExpiryDate = 3,
        Version = 4
    }
}
