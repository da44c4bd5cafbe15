using System;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Allows clients to call Catalog connector methods.
    /// </summary>
    public class CatalogProxy : TerminologyConnectorProxy
    {
        /// <summary>
        /// Constructed only inside this assembly; the parent connector supplies the connection,
        /// session cookie, privilege and per-termbase user IDs that every call below reads through
        /// the base class.
        /// </summary>
        internal CatalogProxy(TerminologyConnector parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// GetXMLRepresentation - Gets the object hierarchy of the termbase's Catalog.
        /// <para>
        /// The Catalog is a set of nested objects, grouped by object type. 
        /// The actual number of types depends on the version MultiTerm is running,
        /// and can be programmatically determined.
        /// Within each type, there will be 0 or more actual objects existing.
        /// 
        /// All types follow a general format; some may include extra information and
        /// will have different attribute values, depending on how the object is configured.
        /// 
        /// The source and target language settings are used when searching a MultiTerm 
        /// database of language pairs.  The default for these attributes is the ALL_LANGUAGES
        /// constant.  May also use CTRL.DEFAULT.
        /// </para>
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="needDescription">Whether to include the description text field in the result.</param>
        /// <returns>The XML description of the object in string format.</returns>
        public System.String GetXMLRepresentation(System.String physicalDBName, bool needDescription)
        {
            // UserTermbaseIds is indexed by physicalDBName, so a termbase the user has not been
            // mapped to throws KeyNotFoundException here before any server call is made.
            return this.ConnectionProvider.GetCatalogXMLRepresentation(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], needDescription);
        }

        /// <summary>
        /// GetXMLRepresentationForType - Gets the object hierarchy of the termbase's Catalog.
        /// <para>
        /// Similar to the GetXMLRepresentation(..)  method, but only returns objects of the 
        /// specified type.
        /// 
        /// If the user does not have access to the specified object type, an exception
        /// is thrown.
        /// </para>
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="objectType">Object type (e.g. Project, Abbreviation, Definition, etc.).</param>
        /// <param name="needDescription">Whether to include the description text field in the result.</param>
        /// <returns>The XML description of the catalog in string format.</returns>
        public System.String GetXMLRepresentationForType(System.String physicalDBName, int objectType, bool needDescription)
        {
            // Same per-termbase user lookup as GetXMLRepresentation; an unmapped physicalDBName
            // fails on the client side before the request is sent.
            return this.ConnectionProvider.GetCatalogXMLRepresentationForType(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], objectType, needDescription);
        }

        /// <summary>
        /// Gets the XML representation of the Catalog object.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="objectID">ID of the object to get.</param>
        /// <returns>The XML description of the Catalog object in string format.</returns>
        public System.String GetObjectXMLRepresentation(System.String physicalDBName, int objectID)
        {
            // Unlike the other catalog calls, this passes ConnectedUserID rather than the
            // per-termbase user ID, so the caller's identity does not vary with physicalDBName.
            return this.ConnectionProvider.GetObjectXMLRepresentation(this.GetTermbaseCookie(physicalDBName), this.ConnectedUserID, objectID);
        }

        /// <summary>
        /// AddObjectForUser - Adds a new user object to the Catalogue.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="ownerID">ID of the Catalog object that owns this object.</param>
        /// <param name="name">Name of the new Catalog object to add.</param>
        /// <param name="objectType">Type of the new Catalog object to add.</param>
        /// <param name="description">Description of the new Catalog object to add.</param>
        /// <returns>Returns Int32the ID of the new object.</returns>
        public int AddObjectForUser(System.String physicalDBName, int ownerID, System.String name, int objectType, System.String description)
        {
            // The termbase cookie is rebuilt on every call from the session cookie and privilege,
            // so nothing cached here goes stale between calls.
            return this.ConnectionProvider.CatalogAddObjForUser(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], ownerID, name, objectType, description);
        }

        /// <summary>
        /// AddObjectForSystem - Adds a new system object to the Catalogue.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="ownerID">ID of the Catalog object that owns this object.</param>
        /// <param name="name">Name of the new Catalog object to add.</param>
        /// <param name="objectType">Type of the new Catalog object to add.</param>
        /// <param name="description">Description of the new Catalog object to add.</param>
        /// <returns>Returns Int32the ID of the new object.</returns>
        public int AddObjectForSystem(System.String physicalDBName, int ownerID, System.String name, int objectType, System.String description)
        {
            // Reuses the user-object endpoint with an owner of -1 in place of a user; the ownerID
            // argument is ignored, so every object added here gets the same owner regardless of
            // the caller's value.
            return this.ConnectionProvider.CatalogAddObjForUser(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], -1, name, objectType, description);
        }

        /// <summary>
        /// AddObjectForRole - Adds a new role object to the Catalogue.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="OwnerRoleID">ID of the Catalog object that owns this object.</param>
        /// <param name="name">Name of the new Catalog object to add.</param>
        /// <param name="objectType">Type of the new Catalog object to add.</param>
        /// <param name="description">Description of the new Catalog object to add.</param>
        /// <returns>Returns Int32the ID of the new object.</returns>
        public int AddObjectForRole(System.String physicalDBName, int OwnerRoleID, System.String name, int objectType, System.String description) 
        {
            // Routed to the role endpoint; OwnerRoleID must name a role, not a user, for the
            // object to be owned by that role.
            return this.ConnectionProvider.CatalogAddObjForRole(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], OwnerRoleID, name, objectType, description);
        }

        /// <summary>
        /// UpdateForUser - Updates a Catalog object's name and/or description.
        /// </summary> 
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="objectID">ID of the object to add a description to.</param>
        /// <param name="ownerID">(Person) The current owner of the object or INVALID_ID if it is owned by the system. Only used for catalog objects owned by the current user.</param>
        /// <param name="name">Name of Catalog object.</param>
        /// <param name="description">Description of Catalog object.</param>
        public void UpdateForUser(System.String physicalDBName, int objectID, int ownerID, System.String name, System.String description) 
        {
            // Name and description are both sent as given; the server decides what a null or empty
            // value means.
            this.ConnectionProvider.CatalogUpdateForUser(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], objectID, ownerID, name, description);
        }


        /// <summary>
        /// UpdateForRole - Updates a Catalog object's name and/or description.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="objectID">ID of the object to add a description to.</param>
        /// <param name="roleOwnerID">(Person) The current owner of the object or INVALID_ID if it is owned by the system. Only used for catalog objects owned by the current user.</param>
        /// <param name="name">Name of Catalog object.</param>
        /// <param name="description">Description of Catalog object.</param>
        public void UpdateForRole(System.String physicalDBName, int objectID, int roleOwnerID, System.String name, System.String description) 
        {
            // Role counterpart of UpdateForUser; roleOwnerID is forwarded unchanged to the role
            // endpoint.
            this.ConnectionProvider.CatalogUpdateForRole(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], objectID, roleOwnerID, name, description);
        }

        /// <summary>
        /// RemoveAllForUser - Removes all objects owned by a user or role.  
        /// If a transaction is already open when this method is called, the 
        /// removal becomes part of the transaction, and the transaction is
        /// not immediately committed. Otherwise, the remove is a single 
        /// transaction and the transaction is committed after successful 
        /// completion. Rolls back the transaction if there is an error.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="ownerID">ID of the owner to set the Project to.</param>
        public void RemoveAllForUser(System.String physicalDBName, int ownerID)
        {
            // Transaction handling described above happens on the server; this client adds no
            // transaction of its own.
            this.ConnectionProvider.CatalogRemoveAllForUser(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], ownerID);
        }

        /// <summary>
        /// RemoveAllForRole - Removes all objects owned by a user or role.  
        /// If a transaction is already open when this method is called, the 
        /// removal becomes part of the transaction, and the transaction is
        /// not immediately committed. Otherwise, the remove is a single 
        /// transaction and the transaction is committed after successful 
        /// completion.  Rolls back the transaction if there is an error.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="roleOwnerID">ID of the owner role to set the Project to.</param>
        public void RemoveAllForRole(System.String physicalDBName, int roleOwnerID)
        {
            // Role counterpart of RemoveAllForUser, with the same server-side transaction
            // behaviour.
            this.ConnectionProvider.CatalogRemoveAllForRole(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], roleOwnerID);
        }
        
        /// <summary>
        /// RemoveObject - Removes a catalog item.  The underlying database
        /// connection currently does not allow deleting an ItemType and
        /// only allows deleting items of ItemTypes User,Role and Search.
        /// If a transaction is already open when this method is called, the 
        /// removal becomes part of the transaction, and the transaction is
        /// not immediately committed. Otherwise, the remove is a single 
        /// transaction and the transaction is committed after successful 
        /// completion.  Rolls back the transaction if there is an error.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="objectID">(Catalog) the object to be deleted</param>
        public void RemoveObject(System.String physicalDBName, int objectID)
        {
            // Item types the server refuses to delete come back as a server error; this method
            // makes no type check of its own.
            this.ConnectionProvider.CatalogRemoveObj(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], objectID);
        }

        /// <summary>
        /// Sets the XML representation of the Catalog object.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="objectID">ID of the object to update.</param>
        /// <param name="XML">XML representation of the object.</param>
        public void PutObjectXMLRepresentation(System.String physicalDBName, int objectID, System.String XML)
        {
            // The XML is forwarded as is, with no validation on the client side.
            this.ConnectionProvider.CatalogPutObjectXMLRepresentation(this.GetTermbaseCookie(physicalDBName), this.UserTermbaseIds[physicalDBName], objectID, XML);
        }
        
        /// <summary>
        /// AddSystemObject - Adds a new system object to the Catalogue.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="type">Type of the new Catalog object to add.</param>
        /// <param name="XML">Full XML representation of the new system object.</param>
        /// <param name="Name">Name of the new Catalog object to add.</param>
        public void AddSystemObject(System.String physicalDBName, System.String Name, System.String XML, int type) 
        {
            // Needs no per-termbase user ID, so unlike most methods in this class it works for a
            // termbase that is absent from UserTermbaseIds.
            this.ConnectionProvider.CatalogAddSystemObject(this.GetTermbaseCookie(physicalDBName), Name, XML, type);
        }
        
        /// <summary>
        /// AddCopyOfSystemObject - Copies a system object. Changes the name and description according 
        /// to the function's parameters. 
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="name">name of the new Catalog object to be copied.</param>
        /// <param name="description">description of the new Catalog object to be copied.</param>
        /// <param name="XML">Full XML representation of the new Catalog object to be copied.</param>
        /// <param name="type">Type of the new Catalog object to be copied.</param>
        public void AddCopyOfSystemObject(System.String physicalDBName, System.String name, System.String description, System.String XML, int type)
        {
            // Like AddSystemObject, this sends only the termbase cookie and no user ID.
            this.ConnectionProvider.CatalogAddCopyOfSystemObject(this.GetTermbaseCookie(physicalDBName), name, description, XML, type);
        }

        /// <summary>
        /// getTermbaseCookie() generates a termbase cookie
        /// </summary>
        /// <param name="physicalDBName"></param>
        /// <returns>new termbase cookie</returns>
        private string GetTermbaseCookie(System.String physicalDBName)
        {
            // Shared by every method here; the cookie binds physicalDBName to the current session
            // cookie and privilege level.
            return Garletor.MultiTerm.Client.Connectors.TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, this.Cookie, this.Privilege);
        }
    }
}
