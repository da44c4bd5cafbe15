/*
 * Wraps two REST clients for one server address, V2 for users and permissions and V3 for resource
 * groups, and offers synchronous methods by blocking on their async calls. The constructor uses
 * the identity cache's credentials when none are passed. It builds an authentication handler whose
 * CredentialsUpdated event writes refreshed credentials back to that cache, and wraps it in one
 * authorization handler given to both clients. Most methods log an error and rethrow; Ping instead
 * records its outcome in the cache. GetAllPermissions walks the user's organization tree into a
 * map from organization id to dotted permissions, with Guid.Empty gathering the dotless ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Extensions.Logging;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    [ExcludeFromCodeCoverage]
    internal class UserManager2012Client : IUserManagerClient, IDisposable
    {
        private readonly ILogger<UserManager2012Client> _logger;
        private readonly IUserManagementV2Client _restClient;
        private readonly IUserManagementV3Client _restClientV3;
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly string _baseAddress;

        public UserManager2012Client(
            string baseAddress,
            UserCredentials credentials,
            IClientCreator clientCreator,
            IAuthenticationHandlerFactory loginHandlerFactory,
            IIdentityInfoCache identityInfoCache,
            ILogger<UserManager2012Client> logger)
        {
            _baseAddress = baseAddress;
            _identityInfoCache = identityInfoCache;
            _logger = logger;

            if (credentials is null)
            {
                // With no credentials passed, the ones cached for this address are used.
                credentials = _identityInfoCache.GetUserCredentials(baseAddress);
            }

            var restAuthHandler = loginHandlerFactory.CreateHandler(credentials, baseAddress);
            restAuthHandler.CredentialsUpdated += (sender, e) =>
            {
                // Keeps whatever persisted or not-persisted choice the cache already has for that
                // URI when storing the refreshed credentials.
                bool saveCredentials = _identityInfoCache.AreUserCredentialsPersisted(new Uri(e.Uri));
                _identityInfoCache.SetCredentials(e.Uri, e.Credentials, saveCredentials);
            };

            // This one handler instance is passed to both clients below.
            var authHandler = new GSDefaultAuthorizationHandler(restAuthHandler);
            _restClient = clientCreator.GetAuthenticatedClient<IUserManagementV2Client, UserManagementV2Client>(
                baseAddress,
                authHandler,
                SetConnectionOptions);
            _restClientV3 = clientCreator.GetAuthenticatedClient<IUserManagementV3Client, UserManagementV3Client>(
                baseAddress,
                authHandler,
                SetConnectionOptions);
        }

        public void Dispose()
        {
        }

        public ResourceGroup[] GetResourceGroupHierarchy()
        {
            try
            {
                // GetAwaiter().GetResult() blocks until the call finishes and rethrows the
                // original exception rather than an AggregateException; a null result gives null
                // here.
                var resourceGroups = _restClientV3.GetResourceGroupHierarchyAsync().GetAwaiter().GetResult();
                return resourceGroups?.ToArray();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public Guid GetResourceGroupId(string resourceGroupPath)
        {
            try
            {
                return _restClientV3.GetOrganizationIdAsync(resourceGroupPath).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public ResourceGroup GetResourceGroup(Guid resourceGroupId)
        {
            try
            {
                return _restClientV3.GetOrganizationAsync(resourceGroupId).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public UserDetails[] GetAllUsers()
        {
            try
            {
                return _restClient.GetAllUsersAsync().GetAwaiter().GetResult().ToArray();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public Guid AddUser(UserDetails user, string password)
        {
            try
            {
                // A null password leaves the Password already on the passed UserDetails; otherwise
                // the caller's object is changed.
                if (password is not null)
                {
                    user.Password = password;
                }

                return _restClient.AddUserAsync(user).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public UserDetails GetUserByUserName(string userName)
        {
            try
            {
                return _restClient.GetUserByUsernameAsync(userName).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public void Ping()
        {
            try
            {
                // Credentials are read from the cache at call time rather than kept from the
                // constructor.
                var credentials = _identityInfoCache.GetUserCredentials(_baseAddress);
                var userName = AuthenticationHelper.GetCurrentUserName(credentials, new WindowsIdentityWrapper());
                _restClient.PingAsync(userName).GetAwaiter().GetResult();

                // No LogError here: success and failure are both reported to the cache, and the
                // failure is then rethrown.
                _identityInfoCache.SetIdentityInfoCommunicationStatus(_baseAddress);

            }
            catch (Exception e)
            {
                _identityInfoCache.SetIdentityInfoConnectionError(_baseAddress, e);
                throw;
            }
        }

        public void ChangePassword(string username, string newPassword)
        {
            try
            {
                // The password call needs the user's UniqueId, so the name is looked up first; a
                // failed lookup is logged inside GetUserByUserName before it reaches this catch.
                var user = GetUserByUserName(username);
                _restClient.ChangePasswordAsync(user.UniqueId, newPassword).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }
        }

        public Dictionary<Guid, Permission[]> GetAllPermissions(string userName)
        {
            Dictionary<Guid, Permission[]> permissions;

            try
            {
                var userPermissions = _restClient.GetUserPermissionsAsync(userName).GetAwaiter().GetResult();
                try
                {
                    var permissionDefinitions = _restClient.GetAllPermissionDefinitionsAsync().GetAwaiter().GetResult();
                    permissions = AggregatePermissions(userPermissions, permissionDefinitions);
                }
                catch (ServerSideException)
                {
                    var permissionList = GetAllPermissions(userPermissions);
                    var permissionConversion = permissionList.Select(p => new Permission {FullName = p});
                    permissions = AggregatePermissions(userPermissions, permissionConversion);
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occured");
                throw;
            }

            return permissions;
        }

        /// <summary>
        /// Collects names only from leaf organizations, those with no children, so names on a
        /// parent organization are skipped; Distinct removes repeats across leaves.
        /// </summary>
        private List<string> GetAllPermissions(List<Organization> userPermissions)
        {
            var permissionList = new List<string>();

            foreach (var userPermission in userPermissions)
            {
                if (userPermission.ChildOrganizations.Any())
                {
                    permissionList.AddRange(GetAllPermissions(userPermission.ChildOrganizations));
                }
                else
                {
                    permissionList.AddRange(userPermission.PermissionFullNames);
                }
            }

            return permissionList.Distinct().ToList();
        }

        private void SetConnectionOptions<T>(GsApiClientFactoryOptions<T> options)
        {
			options.HandleErrorsForResponse = true;
        }

        private static Dictionary<Guid, Permission[]> AggregatePermissions(IEnumerable<Organization> userPermissions, IEnumerable<Permission> permissionDefinitions)
        {
            // Guid.Empty is seeded so the union of global permissions can read it on the first
            // organization.
            var permissions = new Dictionary<Guid, List<Permission>>()
            {
                {Guid.Empty, new List<Permission>()}
            };
            // Root organizations inherit nothing, hence the empty array.
            AggregatePermissions(userPermissions, permissionDefinitions, new Permission[0], permissions);
            return permissions.ToDictionary(item => item.Key, item => item.Value.ToArray());
        }

        private static void AggregatePermissions(
            IEnumerable<Organization> userPermissionOrganizations,
            IEnumerable<Permission> permissionDefinitions,
            Permission[] parentOrganizationPermissions,
            Dictionary<Guid, List<Permission>> target)
        {
            foreach (var organizationPermissionsDescription in userPermissionOrganizations)
            {
                // Inherited permissions plus the organization's own names, each resolved to its
                // first definition with that FullName; names with no definition are dropped, and
                // Union removes duplicates.
                var organizationPermissions = parentOrganizationPermissions
                    .Union(
                        organizationPermissionsDescription.PermissionFullNames
                            .Select(permissionFullName => permissionDefinitions.FirstOrDefault(p => p.FullName == permissionFullName))
                            .Where(p => p != null))
                    .ToArray();

                // Only names containing a dot are stored per organization; the same id appearing
                // again overwrites its entry.
                target[organizationPermissionsDescription.OrganizationId] =
                    organizationPermissions.Where(isSpecificPermission).ToList();
                bool isSpecificPermission(Permission p) => p.FullName.Contains('.');

                // Dotless names build up under Guid.Empty across all organizations. Example:
                // parent "Admin" and "Site.View", child "Site.Edit" gives parent [Site.View],
                // child [Site.View, Site.Edit], Guid.Empty [Admin].
                target[Guid.Empty] =
                    target[Guid.Empty].Union(organizationPermissions.Where(isGlobalPermission)).ToList();
                bool isGlobalPermission(Permission p) => !isSpecificPermission(p);

                // Children receive the full combined set, dotless names included, so every level
                // inherits from above; recursion stops when ChildOrganizations is empty.
                AggregatePermissions(organizationPermissionsDescription.ChildOrganizations,
                    permissionDefinitions,
                    organizationPermissions,
                    target);
            }
        }
    }
}
