using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Allows clients to resolve security issues in the connector.
    /// </summary>
    public class SecurityProxy : TerminologyConnectorProxy
    {
        /// <summary>
        /// Internal so that only the parent connector creates it; every security call below is
        /// scoped to a termbase through the derived cookie.
        /// </summary>
        internal SecurityProxy(TerminologyConnector parent)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// GetUsers - Returns the list of user names.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <returns>List of user names.</returns>
        public System.String GetUsers(System.String physicalDBName)
        {
            // Returns the users as one string, not a typed list.
            return this.ConnectionProvider.SecurityGetUsers(this.GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// Returns the list of user names with associated user IDs.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <returns>Returns the list of user names with associated user IDs.</returns>
        public System.String GetUsersWithUserIDs(System.String physicalDBName)
        {
            return this.ConnectionProvider.SecurityGetUsersWithUserIds(this.GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// AddUser - Adds a user, or re-enables the user if the user already exists but is disabled.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="userID">The user's ID</param>
        /// <returns>The newly added user's ID.</returns>
        public int AddUser(System.String physicalDBName, System.String userID)
        {
            // Per the description above, re-adding a disabled user enables that user again rather
            // than failing.
            return this.ConnectionProvider.SecurityAddUser(this.GetTermbaseCookie(physicalDBName), userID);
        }

        /// <summary>
        /// DeleteUser - Deletes a user.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="userID">Item number of the user.</param>
        public void DeleteUser(System.String physicalDBName, System.String userID)
        {
            this.ConnectionProvider.SecurityDeleteUser(this.GetTermbaseCookie(physicalDBName), userID);
        }

        /// <summary>
        /// GetRoles - Returns the list of all user roles.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <returns>The list of all user roles.</returns>
        public System.String GetRoles(System.String physicalDBName)
        {
            return this.ConnectionProvider.SecurityGetRoles(this.GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// GetRole - Returns a user role.
        /// </summary>
        /// <param name="VarRole">Item number of the user role to retrieve.</param>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <returns>The user role with the specified name.</returns>
        public System.String GetRole(System.String physicalDBName, System.Object varRole)
        {
            // varRole is typed object so that either a role ID or a role name can be passed; the
            // server interprets which one it is.
            return this.ConnectionProvider.SecurityGetRole(this.GetTermbaseCookie(physicalDBName), varRole);

        }
        
        /// <summary>
        /// AddRole - Adds a new user role.
        /// </summary>
        /// <param name="RoleXml">XML representation of the role to add.</param>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <returns>The ID of the newly added user role.</returns>
        public int AddRole(System.String physicalDBName, System.String RoleXml)
        {
            return this.ConnectionProvider.SecurityAddRole(this.GetTermbaseCookie(physicalDBName), RoleXml);
        }

        /// <summary>
        /// DeleteRole - Deletes a user role
        /// </summary>
        /// <param name="VarRole">The VARIANT passed in may be a BSTR or a I4.  If the VARIANT
        /// 									is an I4 it should be the ID of the role.  If the VARIANT is a BSTR
        /// 									it should be the name of the role.</param>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        public void DeleteRole(System.String physicalDBName, System.Object varRole)
        {
            // Like GetRole, this takes a role ID or name as an object and forwards it without
            // checking its type.
            this.ConnectionProvider.SecurityDeleteRole(this.GetTermbaseCookie(physicalDBName), varRole);
            
        }

        /// <summary>
        /// UpdateRole - Updates a role's name or rights
        /// </summary>
        /// <param name="RoleXml">XML representation of the role to change.  User role can be identified by either its name or its ID.
        /// 									Role name needs extra action if processing across LDAP server because it does not
        /// 									distinguish role by names.</param>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        public void UpdateRole(System.String physicalDBName, System.String RoleXml)
        {
            this.ConnectionProvider.SecurityUpdateRole(this.GetTermbaseCookie(physicalDBName), RoleXml);
        }

        /// <summary>
        /// AddRoleToUser - Adds a role to a user.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="userID">Item number of the user to whom the role will be added.</param>
        /// <param name="VarRole">The VARIANT passed in may be a BSTR or a I4.  If the VARIANT
        /// 									is an I4 it should be the ID of the role.  If the VARIANT is a BSTR
        /// 									it should be the name of the role.</param>
        public void AddRoleToUser(System.String physicalDBName, System.String userID, System.Object varRole)
        {
            // The role may be given as an ID or a name; no conversion is done on the client side.
            this.ConnectionProvider.SecurityAddRoleToUser(this.GetTermbaseCookie(physicalDBName), userID, varRole);
        }

        /// <summary>
        /// DeleteRoleFromUser - Deletes a role from a user.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="userID">Item number of the user from whom the role will be removed.</param>
        /// <param name="VarRole">The VARIANT passed in may be a BSTR or a I4.  If the VARIANT
        /// 									is an I4 it should be the ID of the role.  If the VARIANT is a BSTR
        /// 									it should be the name of the role.</param>
        public void DeleteRoleFromUser(System.String physicalDBName, System.String userID, System.Object varRole)
        {
            // Role given as an ID or a name, forwarded unchanged.
            this.ConnectionProvider.SecurityDeleteRoleFromUser(this.GetTermbaseCookie(physicalDBName), userID, varRole);
        }

        /// <summary>
        /// GetUserRoles - Returns the roles that a user has been assigned.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="userID">Item number of the user whose roles are to be gotten.</param>
        /// <returns>List of the user's roles.</returns>
        public System.String GetUserRoles(System.String physicalDBName, System.String userID)
        {
            return this.ConnectionProvider.SecurityGetUserRoles(this.GetTermbaseCookie(physicalDBName), userID);
        }

        /// <summary>
        /// GetRoleUsers - Returns the users that have been assigned a role.
        /// </summary>
        /// <param name="physicalDBName">Access information used for all database connections.</param>
        /// <param name="roleName">Name of the user role whose users are to be gotten.</param>
        /// <returns>List of the role's users.</returns>
        public System.String GetRoleUsers(System.String physicalDBName, System.String roleName)
        {
            // Unlike the methods taking varRole, this looks a role up by name only.
            return this.ConnectionProvider.SecurityGetRoleUsers(this.GetTermbaseCookie(physicalDBName), roleName);
        }
        /// <summary>
        /// Gets the Group Share Roles contained within the given Termbase Role.
        /// </summary>
        /// <param name="physicalName">The given Termbase.</param>
        /// <param name="termbaseRoleId">The  Role Id to retrive contained Group Share Roles for.</param>
        /// <returns>A group share roles.</returns>
        public GroupShareRole[] GetGroupShareRoles(System.String physicalName, System.Int32 termbaseRoleId)
        {
            // The role is identified only by its numeric ID here, not by name.
            return this.ConnectionProvider.SecurityGetGroupShareRoles(this.GetTermbaseCookie(physicalName), termbaseRoleId);
        }
        /// <summary>
        /// Adds a group share role to the given Termbase Security role.
        /// </summary>
        /// <param name="physicalName">The termbase.</param>
        /// <param name="termbaseRoleId">The termbase role id.</param>
        /// <param name="gsRoleId">The GroupShare Role Guid.</param>
        public void AddGroupShareRole(System.String physicalName, System.Int32 termbaseRoleId, System.Guid gsRoleId)
        {
            // Links a role ID to a role Guid within the termbase named by physicalName.
            this.ConnectionProvider.SecurityAddGroupShareRole(this.GetTermbaseCookie(physicalName), termbaseRoleId, gsRoleId);
        }
        /// <summary>
        /// Removes a Group Share Role from the given termbase.
        /// </summary>
        /// <param name="physicalName">The termbase.</param>
        /// <param name="termbaseRoleId">The Termbase Security Role id.</param>
        /// <param name="gsRoleId">The Group Share Role Guid.</param>
        public void RemoveGroupShareRole(System.String physicalName, System.Int32 termbaseRoleId, System.Guid gsRoleId)
        {
            // Reverses AddGroupShareRole for the same role ID and Guid pair.
            this.ConnectionProvider.SecurityRemoveGroupShareRole(this.GetTermbaseCookie(physicalName), termbaseRoleId, gsRoleId);
        }

        private string GetTermbaseCookie(System.String physicalDBName)
        {
            // Same cookie derivation as the other proxies, so security changes run with the
            // current session's privilege.
            return Garletor.MultiTerm.Client.Connectors.TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, this.Cookie, this.Privilege);
        }
    }
}
