namespace Garletor.MultiTerm.Core.Connectors
{
    using System;
    using Garletor.MultiTerm.Core.Common.DataContainers;
    using Garletor.MultiTerm.Core.Contracts;
    using Garletor.MultiTerm.Kernel.Core;
    using Garletor.MultiTerm.Kernel.Local;

    /// <summary>
    /// Additional functionality used by inline operations
    /// </summary>
    public class InlineConnector : AbstractConnectionProvider, ITerminologyConnectionProvider
    {
        /// <summary>
        /// Message given with the exceptions thrown for server-only operations.
        /// </summary>
        private const string LocalOperationInvalid = "Operation not valid on a local termbase";

        public InlineConnector()
            : base()
        {
        }

        /// <summary>
        /// Every termbase opened through this connector is a local termbase.
        /// </summary>
        protected override AbstractTermbase GetTermbase(string name)
        {
            return new LocalTermbase(name);
        }

        /// <summary>
        /// Get the ability of the current user of the given termbase to change an entry class
        /// </summary>
        /// <param name="cookie">Termbase"s cookie</param>
        /// <returns>
        /// True if the current user of the termbase is granted permission to change an entry class; otherwise false
        /// </returns>
        public virtual bool TermbaseCanChangeEntryClass(string cookie)
        {
            return true;
        }

        /// <summary>
        /// Get the ability of the current user of the given termbase to delete an entry
        /// </summary>
        /// <param name="cookie">Termbase"s cookie </param>
        /// <returns>
        /// True if the current user of the termbase is granted permission to delete an entry; otherwise false
        /// </returns>
        public virtual bool TermbaseCanDeleteEntry(string cookie)
        {
            return true;
        }

        /// <summary>
        /// Get the ability of the current user of the given termbase to copy an entry
        /// </summary>
        /// <param name="cookie">Termbase"s cookie</param>
        /// <returns>
        /// True if the current user of the termbase is granted permission to copy an entry; otherwise false
        /// </returns>
        public virtual bool TermbaseCanCopyEntry(string cookie)
        {
            return true;
        }

        /// <summary>
        /// Get the ability of the current user of the given termbase to merge two entries
        /// </summary>
        /// <param name="cookie">Termbase"s cookie</param>
        /// <returns>
        /// True if the current user of the termbase is granted permission to merge entries; otherwise false
        /// </returns>
        public virtual bool TermbaseCanMergeEntry(string cookie)
        {
            return true;
        }

        /// <summary>
        /// Get the ability of the current user of the given termbase to perform batch operations
        /// </summary>
        /// <param name="cookie">Termbase"s cookie</param>
        /// <returns>
        /// True if the current user of the termbase is granted permission to perform batch operations; otherwise false
        /// </returns>
        public virtual bool TermbaseCanBatchOperations(string cookie)
        {
            return true;
        }

        /// <summary>
        /// This method is not supported in full connectivity
        /// </summary>
        /// <param name="cookie">Termbase's cookie</param>
        /// <param name="canImport">Whether the current user can import data</param>
        /// <param name="canExport">Whether the current user can export data</param>
        public void TermbaseGetCanImportExport(string cookie, out bool canImport, out bool canExport)
        {
            canExport = true;
            canImport = true;
        }

        /// <summary>
        /// Get the current user's concept read level
        /// This method is not supported in full connectivity
        /// </summary>
        /// <param name="cookie">Termbase's cookie</param>
        public int TermbaseGetConceptRead(string cookie)
        {
            return 1;
        }

        /// <summary>
        /// Get the current user's concept write level
        /// This method is not supported in full connectivity
        /// </summary>
        /// <param name="cookie">Termbase's cookie</param>
        public int TermbaseGetConceptWrite(string cookie)
        {
            return 1;
        }

        /// <summary>
        /// Specifies whether the data input in the file-system based termbase is enforced. This method is not
        /// supported in this release.
        /// </summary>
        /// <param name="cookie">Termbase's cookie</param>
        /// <param name="mustUseInputModel"> TRUE if the data provided in the termbase must be constrained to the
        /// data input model.
        /// </param>
        public void TermbaseGetMustUseInputModel(string cookie, out bool mustUseInputModel)
        {
            mustUseInputModel = false;
        }

        /// <summary>
        /// Get the ability of the current user of the given termbase to fully modify the termbase
        /// </summary>
        /// <param name="cookie">Termbase"s cookie</param>
        /// <returns>
        /// True if the current user of the termbase is granted permission to modify the termbase; otherwise false
        /// </returns>
        public bool TermbaseHasAnyWriteRights(string cookie)
        {
            return true;
        }

        /// <summary>
        /// Changes associated entry classes of termbase
        /// </summary>
        /// <param name="cookie">Termbase"s cookie</param>
        /// <param name="entryClassesXML">Contains list of entry classes</param>
        public void TermbaseChangeEntryClasses(string cookie, string entryClassesXML)
        {
        }

        /// <summary>
        /// Changes the name and description for the given termbase
        /// </summary>
        /// <param name="cookie">termbase’s cookie</param>
        /// <param name="name">new name for the termbase</param>
        /// <param name="description">new description text for the termbase </param>
        public virtual void TermbaseChangeNameAndDefinition(string cookie, string name, string description)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get the entry classes IDs used in the termbase but which are not defined
        /// </summary>
        /// <param name="cookie">termbase’s cookie</param>
        /// <returns>
        /// An XML string containing entry classes IDs used in the termbase but not defined. The XML format is:
        /// <!--    <entryClass entryClassId="{34C08273-356E-4809-B6B5-3EE2041B5F08}" translate="false"/>    -->
        /// </returns>
        public string TermbaseGetEntryClassesUnknown(string cookie)
        {
            return "<entryClasses></entryClasses>";
        }

        /// <summary>
        /// Specifies if a termbase has the security activated
        /// </summary>
        /// <param name="cookie">termbase’s cookie</param>
        /// <returns>True if the termbase uses security; false otherwise </returns>
        public bool TermbaseSecurity(string cookie)
        {
            return false;
        }

        /// <summary>
        /// Sets the current access to a termbase to be exclusive.
        /// </summary>
        /// <param name="cookie">termbase’s cookie</param>
        public void TermbaseSetExclusiveAccess(string cookie)
        {
            try
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("TermbaseSetExclusiveAccess : Cookie:{0}", cookie);
                }
                _MtTermbase.SetExclusiveAccess(cookie);
            }
            catch (Exception ex)
            {
                // An exception that LogFatalException accepts is replaced by the one from
                // GetSafeException. Any other exception is rethrown unchanged, keeping its stack
                // trace.
                if (LogFatalException(ex))
                {
                    throw GetSafeException(ex);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Create a new termbase in a database
        /// </summary>
        /// <param name="userCookie">Server"s cookie</param>
        /// <param name="termbaseName">
        /// If this is an Oracle termbase, the name must be in the format of user.tablespace.tablename. In addition, a
        /// valid connection string must exist in the Local Termbase connection string registry. This method assigns
        /// this information to the termbase when the call to the server object Test is made.
        /// If this is an MS SQL Server termbase, the name must be a simple string without spaces
        /// </param>
        /// <param name="description">Description of the termbase</param>
        /// <param name="path">
        /// Not used for this release. The connection string is used to retrieve the database information
        /// </param>
        /// <param name="definition">
        /// If MS SQL Server is used, the parameter specifies the database name. If an Oracle database is used, the
        /// parameter specifies the data for the termbase
        /// </param>
        /// <returns>True if the creation is successful; otherwise false</returns>
        public bool ServerCreate(string userCookie, string termbaseName, string description, string path, string definition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Create a new termbase specifying the option of creating the default and catalog objects in the database
        /// </summary>
        /// <param name="userCookie">Server's cookie</param>
        /// <param name="termbaseName">If this is an MS SQL Server termbase, the name must be a simple string without
        /// spaces
        /// </param>
        /// <param name="description">Description of the termbase</param>
        /// <param name="path">Not used for this release. The connection string is used to retrieve the database
        /// information
        /// </param>
        /// <param name="definition">If MS SQL Server is used, the parameter specifies the database name
        /// </param>
        /// <param name="addDefaultCatalogObjects">true to add default and catalog objects; otherwise false</param>
        /// <returns>True if the creation is successful; otherwise false</returns>
        public bool ServerCreateWithOptionalDefaultObjects(string userCookie, string termbaseName, string description, string path, string definition, bool addDefaultCatalogObjects)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets the administrator password for termbase roles. Not valid on a local termbase.
        /// </summary>
        /// <param name="cookie">server’s cookie</param>
        /// <param name="oldPassword">current administrator password</param>
        /// <param name="newPassword">new password</param>
        public void ServerSetPassword(string cookie, string oldPassword, string newPassword)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        /// <summary>
        /// This method is not valid on a local termbase
        /// </summary>
        public int ServerGetEdition()
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        /// <summary>
        /// Get termbases in a termbase collection.
        /// The default termbase collection on the server is stored in the file "termbases.mtf"
        /// </summary>
        /// <param name="userCookie">Server's cookie</param>
        /// <returns>An XML string listing all termbases in a termbase collection</returns>
        public virtual string ServerGetTermbases(string userCookie)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both connected-user queries always throw.
        /// </summary>
        public string ServerGetConnectedUsers(string bstr_cookie)
        {
            throw new NotImplementedException();
        }

        public string ServerGetConnectedUsers2(string bstr_cookie)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Delete a termbase and all its data
        /// </summary>
        /// <param name="userCookie">Server's cookie</param>
        /// <param name="termbaseName">The fully qualified name of an existing termbase on a server</param>
        /// <returns>True if the termbase is deleted otherwise false</returns>
        public override bool ServerDelete(string userCookie, string termbaseName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used in place of ServerDelete to offer an optional deleteDbObjects parameter (true by default).
        /// Delete a termbase and optionally requests that the underlying database object be deleted too.
        /// If a termbase has been attached rather than created then the underlying database object will not be deleted
        /// </summary>
        /// <param name="userCookie">Server’s cookie</param>
        /// <param name="termbaseName">The fully qualified name of an existing termbase on a server</param>
        /// <param name="deleteDbObjects">True if the underlying database objects should be deleted</param>
        /// <returns>True if the termbase is deleted otherwise false</returns>
        public override bool ServerDeleteEx(string userCookie, string termbaseName, bool deleteDbObjects)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always throws, so callers cannot use it to test whether a termbase exists.
        /// </summary>
        public override bool ServerTermbaseExists(string userCookie, string termbase)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get the array of GroupShare Roles
        /// </summary>
        /// <returns>Returns array of GroupShareRole</returns>
        public virtual GroupShareRole[] ServerGetGroupShareRoles()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every Security method throws LocalOperationInvalid. They are virtual, so a subclass can
        /// provide security.
        /// </summary>
        public virtual string SecurityGetUsers(string cookie)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string SecurityGetUsersWithUserIds(string cookie)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual int SecurityAddUser(string cookie, string userId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityDeleteUser(string cookie, string userId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string SecurityGetRoles(string cookie)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string SecurityGetRole(string cookie, object role)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual int SecurityAddRole(string cookie, string roleXml)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityDeleteRole(string cookie, object role)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityUpdateRole(string cookie, string roleXml)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityAddRoleToUser(string cookie, string userId, object role)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityDeleteRoleFromUser(string cookie, string userId, object role)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string SecurityGetUserRoles(string cookie, string userId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string SecurityGetRoleUsers(string cookie, string roleName)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual GroupShareRole[] SecurityGetGroupShareRoles(string Cookie, int termbaseRoleId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityAddGroupShareRole(string Cookie, int termbaseRoleId, Guid gsRoleId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void SecurityRemoveGroupShareRole(string Cookie, int termbaseRoleId, Guid gsRoleId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        /// <summary>
        /// This method is not supported in full connectivity
        /// </summary>
        /// <param name="cookie">Termbase's cookie</param>
        public bool TermbaseGetCatalog(string cookie)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        /// <summary>
        /// This method is not supported in full connectivity
        /// </summary>
        public void TermbaseSetPublished(string Cookie, bool vb_published)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        /// <summary>
        /// Every Job method throws LocalOperationInvalid. They are virtual, so a subclass can
        /// provide jobs.
        /// </summary>
        public virtual void JobAbort(string userCookie, string jobId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string JobCreate(string termbaseCookie, int jobType, int catalogueId, int uid, string initData)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void JobDelete(string userCookie, string jobId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void JobInputFileReady(string termbaseCookie, string jobId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string JobGetAllJobs(string userCookie)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string JobGetUserJobs(string userCookie)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string JobGetStatus(string userCookie, string jobId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual void JobKeepAlive(string termbaseCookie, string jobId, int progress)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual bool JobSetError(string userCookie, string jobId, string statusXML)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string JobGetOutputFilePathforExport(string jobId)
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        public virtual string JobsGetFolderLocation()
        {
            throw new NotImplementedException(LocalOperationInvalid);
        }

        /// <summary>
        /// The language and catalog queries below always throw, with no message.
        /// </summary>
        public void TermbaseLanguagesRead(string Cookie, out string pLanguagesRead)
        {
            throw new NotImplementedException();
        }

        public void TermbaseLanguagesWrite(string Cookie, out string pLanguagesWrite)
        {
            throw new NotImplementedException();
        }

        public void TermbaseLanguagesRemove(string Cookie, out string pLanguagesWrite)
        {
            throw new NotImplementedException();
        }

        public string GetCatalogXMLRepresentation(string Cookie, int l_UserActingID, bool vb_needDescription)
        {
            throw new NotImplementedException();
        }

        public string GetCatalogXMLRepresentationForType(string Cookie, int l_UserActingID, int l_ObjectType, bool vb_needDescription)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always throws, so organizationName is never set.
        /// </summary>
        public string TermbaseGetOrganization(string termbaseName, out string organizationName)
        {
            throw new NotImplementedException();
        }
    }
}
