/*
 * Adapts a termbase file to ITermbaseDataAccess by forwarding each call to the engine's termbase
 * and catalog interop objects. Every member reaches them through Cookie, whose first read signs
 * in, registers and connects the file, creates both engine objects and builds the cookie string
 * that later engine calls take. Most catalog calls pass NoUser as the acting user. The termbase
 * definition's reserved object id is routed to the termbase itself instead of the catalog. Catalog
 * reads parse the engine's XML into CatalogObject values, and the update and type lookups then
 * search those values by id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Kernel.Core;
using Garletor.MultiTerm.Kernel.Core.Data;
using Garletor.MultiTerm.Server.Interop;

namespace Garletor.MultiTerm.Kernel.Local.Data
{
    public class LocalTermbaseDataAccess : ITermbaseDataAccess
    {
        /// <summary>
        /// A null or empty path leaves TermbaseFilePath null. The path is only read when Cookie is
        /// first built.
        /// </summary>
        public LocalTermbaseDataAccess(string termbaseFilePath)
        {
            if (!string.IsNullOrEmpty(termbaseFilePath))
            {
                TermbaseFilePath = termbaseFilePath;
            }
        }

        public string TermbaseFilePath { get; private set; }

        /// <summary>
        /// No user is acting for a local termbase: the engine's catalog calls take -1 for it.
        /// </summary>
        private const int NoUser = -1;

        private MtTermbase _termbase;
        private MtCatalogServer _catalog;
        /// <summary>
        /// Null until the first Cookie read and assigned last in that getter, so if a sign-in or
        /// connect call throws, the next access retries the whole sequence.
        /// </summary>
        private string _cookie;

        /// <summary>
        /// The termbase's cookie at the engine. The first use opens the termbase file in the engine
        /// on this machine: a local sign-in (no server, user or client details), the file added to
        /// the engine's local termbases and connected; the cookie names the file, the sign-in's
        /// session and privilege, and marks the termbase local ("|||FL").
        /// </summary>
        private string Cookie
        {
            get
            {
                if (_cookie == null)
                {
                    MtServer server = new MtServerClass();
                    string userCookie;
                    int userId;
                    // The userId returned here is overwritten by Connect below; only userCookie
                    // and privilege go into the cookie.
                    mtPrivilege privilege = server.LogIn("", "", "", false, "", "", false, out userCookie, out userId);
                    server.AddTermbaseFromFile(null, null, null, TermbaseFilePath, Environment.MachineName);
                    string databaseName;
                    server.Connect(userCookie, TermbaseFilePath, out userId, out databaseName);
                    _termbase = new MtTermbaseClass();
                    _catalog = new MtCatalogServerClass();
                    // Only the part of userCookie before its first '|' is kept. For example, path
                    // P, userCookie "abc|def" and privilege 3 give "P|*|abc|+|3|||FL".
                    _cookie = TermbaseFilePath + "|*|" + userCookie.Split('|')[0] + "|+|"
                        + ((int)privilege).ToString(CultureInfo.InvariantCulture) + "|||FL";
                }
                return _cookie;
            }
        }

        private MtTermbase Termbase
        {
            get
            {
                // Reading Cookie is what creates _termbase on first use; without this read the
                // getter could return null.
                string cookie = Cookie;
                return _termbase;
            }
        }

        private MtCatalogServer Catalog
        {
            get
            {
                // As in Termbase, the Cookie read ensures _catalog has been created before it is
                // returned.
                string cookie = Cookie;
                return _catalog;
            }
        }

        public TermbaseAccessInfo GetAccessInfo()
        {
            return new TermbaseAccessInfo
            {
                IsReadOnly = Termbase.IsReadOnly(Cookie),
                IsEncrypted = Termbase.IsEncrypted(Cookie)
            };
        }

        public int GetTermbaseProperty(TermbaseProperty property)
        {
            switch (property)
            {
                // Change and expiry dates have their own engine calls; every other property goes
                // to GetProperty by its enum number.
                case TermbaseProperty.ChangeDate:
                    return Termbase.GetChangeDate(Cookie);
                case TermbaseProperty.ExpiryDate:
                    return Termbase.GetExpiryDate(Cookie);
                default:
                    return Termbase.GetProperty(Cookie, (int)property);
            }
        }

        public void SetTermbaseProperty(TermbaseProperty property, int value)
        {
            Termbase.SetProperty(Cookie, (int)property, value);
        }

        public string GetTermbaseInnerSchema()
        {
            return Termbase.InnerSchema(Cookie);
        }

        public TermbaseBlob GetBlob(int blobId)
        {
            string tag;
            string blob;
            Termbase.GetBLOB(Cookie, blobId, out tag, out blob);
            return new TermbaseBlob { Name = tag, Contents = blob };
        }

        public int GetEntryCount()
        {
            return Termbase.GetEntryCount(Cookie);
        }

        public int GetBlobCount()
        {
            return Termbase.GetBlobCount(Cookie);
        }

        public IndexStatistics GetIndexStatistics(string indexName)
        {
            return new IndexStatistics
            {
                Name = indexName,
                EntryCount = Termbase.GetIndexEntryCount(Cookie, indexName),
                TermCount = Termbase.GetTermCount(Cookie, indexName)
            };
        }

        /// <summary>
        /// One lock a child element of the engine's locks document.
        /// </summary>
        public LockInfo[] GetConceptLocks()
        {
            // A locks element with no children gives an empty array, and OfType skips text and
            // comment nodes.
            XmlDocument locks = new XmlDocument();
            locks.LoadXml(Termbase.GetConceptLocks(Cookie));
            return locks.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(element => new LockInfo { Lock = element.OuterXml })
                .ToArray();
        }

        /// <summary>
        /// The termbase definition (object -2) is the termbase's own; every other object is in its
        /// catalog.
        /// </summary>
        public string GetCatalogObjectXml(int objectID)
        {
            if (objectID == CatalogObjectDefaults.TERMBASE_DEFINITION_OBJECT_ID)
            {
                return Termbase.Definition(Cookie);
            }
            // Any other id, known or not, is looked up in the catalog with NoUser as the acting
            // user.
            return Catalog.GetObjectXMLRepresentation(Cookie, NoUser, objectID);
        }

        public bool ExistsNonSystemObjects()
        {
            return Termbase.ExistNonSystemObjects(Cookie);
        }

        /// <summary>
        /// An object of a role when a role is given, else of the user (-1: nobody, a system object).
        /// </summary>
        public int AddCatalogObject(CatalogObjectType type, string name, string description, int userId, int roleId, bool isSystemObject)
        {
            // The engine call is chosen by roleId alone; userId is passed only on the user branch.
            if (roleId != CatalogObjectDefaults.DEFAULT_ROLE_ID)
            {
                return Catalog.AddObjForRole(Cookie, NoUser, roleId, name, (int)type, description);
            }
            return Catalog.AddObjForUser(Cookie, NoUser, userId, name, (int)type, description);
        }

        public int? GetSystemInputModelId()
        {
            // Reads the whole catalog as superuser, so objects of every user and role are
            // considered. The first system input model wins, and if there is none the method
            // returns null.
            CatalogObject inputModel = GetAllCatalogObjects(NoUser, true)
                .FirstOrDefault(catalogObject => catalogObject.Type == CatalogObjectType.InputModel && catalogObject.IsSystemObject);
            return inputModel == null ? null : inputModel.Id;
        }

        public void SetCatalogObjectXml(int catalogObjectId, string objectXml)
        {
            if (catalogObjectId == CatalogObjectDefaults.TERMBASE_DEFINITION_OBJECT_ID)
            {
                Termbase.UpdateDefinition(Cookie, objectXml);
                return;
            }
            Catalog.PutObjectXMLRepresentation(Cookie, NoUser, catalogObjectId, objectXml);
        }

        public void RemoveAllCatalogObjectsForUser(int userID)
        {
            Catalog.RemoveAllForUser(Cookie, NoUser, userID);
        }

        public void RemoveCatalogObject(int objectID)
        {
            Catalog.RemoveObj(Cookie, NoUser, objectID);
        }

        public void UpdateCatalogObject(int objectID, string name, string description)
        {
            // Single throws InvalidOperationException when the id is missing from the catalog or
            // occurs more than once.
            CatalogObject catalogObject = GetAllCatalogObjects(NoUser, true).Single(candidate => candidate.Id == objectID);
            // An object owned by a non-default role is updated as that role's. Anything else is
            // updated as a user's, falling back to DEFAULT_USER_ID when the catalog gave no
            // userId.
            if (catalogObject.RoleId.HasValue && catalogObject.RoleId.Value != CatalogObjectDefaults.DEFAULT_ROLE_ID)
            {
                Catalog.UpdateForRole(Cookie, NoUser, objectID, catalogObject.RoleId.Value, name, description);
                return;
            }
            Catalog.UpdateForUser(Cookie, NoUser, objectID, catalogObject.UserId ?? CatalogObjectDefaults.DEFAULT_USER_ID, name, description);
        }

        public void UpdateCatalogObjectVersion(int objectID, DatabaseVersion version = DatabaseVersion.Database85)
        {
            // Unlike the other catalog calls this one takes no acting user; callers that omit
            // version stamp Database85.
            Catalog.UpdateObjectVersion(Cookie, objectID, (int)version);
        }

        /// <summary>
        /// Reads the engine's catalog document: every element with an "id" attribute is an object,
        /// its other attributes named as CatalogObject's properties (name, description, type, owner,
        /// userId, roleId, readWrite, system, version). A system object has no owning user or role.
        /// </summary>
        public CatalogObject[] GetAllCatalogObjects(int userId, bool isSuperUser)
        {
            XmlDocument catalog = new XmlDocument();
            // A superuser reads as NoUser and so sees the full catalog; otherwise the catalog is
            // requested for userId.
            catalog.LoadXml(Catalog.GetCatalogXMLRepresentation(Cookie, isSuperUser ? NoUser : userId, true));
            List<CatalogObject> catalogObjects = new List<CatalogObject>();
            // The XPath matches id-bearing elements at any depth, in document order, so nesting in
            // the engine's XML does not hide objects.
            foreach (XmlElement element in catalog.SelectNodes("//*[@id]"))
            {
                int? ownerUserId = ReadNumber(element, "userId");
                int? ownerRoleId = ReadNumber(element, "roleId");
                // Flags are true only for the exact text "true"; "True" or "1" read as false.
                bool isSystemObject = element.GetAttribute("system") == "true";
                catalogObjects.Add(new CatalogObject
                {
                    Id = ReadNumber(element, "id").Value,
                    Name = element.GetAttribute("name"),
                    Description = element.GetAttribute("description"),
                    Type = (CatalogObjectType)(ReadNumber(element, "type") ?? (int)CatalogObjectType.None),
                    Owner = element.GetAttribute("owner"),
                    UserId = ownerUserId,
                    RoleId = ownerRoleId,
                    ReadWrite = element.GetAttribute("readWrite") == "true",
                    IsSystemObject = isSystemObject,
                    Scope = isSystemObject ? CatalogObjectScope.Global
                        : ownerRoleId.HasValue && ownerRoleId.Value != CatalogObjectDefaults.DEFAULT_ROLE_ID ? CatalogObjectScope.Role
                        : CatalogObjectScope.User,
                    Version = (DatabaseVersion)(ReadNumber(element, "version") ?? (int)DatabaseVersion.DatabaseUnknown)
                });
            }
            return catalogObjects.ToArray();
        }

        public CatalogObjectType GetCatalogObjectType(int objectID)
        {
            // The definition id is answered without reading the catalog.
            if (objectID == CatalogObjectDefaults.TERMBASE_DEFINITION_OBJECT_ID)
            {
                return CatalogObjectType.TermbaseDefinition;
            }
            // Each lookup re-reads and re-parses the full catalog. An unknown id ends in
            // TermbaseException with ObjectDoesNotExist, not null.
            CatalogObject catalogObject = GetAllCatalogObjects(NoUser, true).FirstOrDefault(candidate => candidate.Id == objectID);
            if (catalogObject == null)
            {
                throw new TermbaseException(TermbaseErrorCode.ObjectDoesNotExist, string.Format(CultureInfo.InvariantCulture, "Catalog object {0} does not exist.", objectID));
            }
            return catalogObject.Type;
        }

        public void DeleteSessionLocks(string guid)
        {
            Termbase.DeleteSessionLocks(Cookie, guid);
        }

        /// <summary>
        /// The labels of the indexes the termbase definition declares.
        /// </summary>
        public string[] GetIndexNames()
        {
            // The definition XML is fetched and parsed on every call; labels come out in the order
            // the definition lists its indices.
            return TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(Termbase.Definition(Cookie)).Indices
                .Select(index => index.Label)
                .ToArray();
        }

        /// <summary>
        /// Sets the termbase's friendly name and description.
        /// </summary>
        public void UpdateNameAndDescription(string friendlyName, string description)
        {
            // The friendly name and description are passed to the engine exactly as given, with no
            // checks for null or empty values.
            Termbase.ChangeNameAndDefinition(Cookie, friendlyName, description);
        }

        private static int? ReadNumber(XmlElement element, string attributeName)
        {
            // GetAttribute returns an empty string for a missing attribute, so missing and empty
            // both give null. Other non-numeric text throws FormatException, and values outside
            // the int range throw OverflowException.
            string value = element.GetAttribute(attributeName);
            return value.Length == 0 ? null : int.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
