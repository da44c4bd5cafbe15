/*
 * Calls the UserManager2012 WCF service and converts its results into the API client SDK's
 * ResourceGroup and Permission models. Each remote call has the same shape: get a proxy from the
 * base class, invoke one operation, convert WCF faults into processed exceptions, and always pass
 * the proxy and a faulted flag to CleanupChannel. GetPermissions fetches the user's direct
 * membership entries and copies each one down to every descendant of its group in the supplied
 * hierarchy. It then resolves roles to permissions per group, pooling permissions without a
 * resource-type prefix under Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.WCF
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "WcfClientNet4 is not used in Studio 5 (.NET 4.0 only) but still referenced by Shared Library.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class WcfClientNet4 : IssuedTokenClientBase<Garletor.Enterprise2.Platform.Contracts.IdentityModel.IUserManager2012>, IWcfClientAdapter
	{
		private const string SERVICE_PATH = "/UserManager2012Service";

		/// <summary>
		/// The cache goes through an 'as' cast, so any IIdentityInfoCache that is not an
		/// IdentityInfoCache reaches the base constructor as null.
		/// </summary>
		public WcfClientNet4(string baseAddress, UserCredentials credentials, IIdentityInfoCache identityInfoCache)
			: base(identityInfoCache as IdentityInfoCache, SERVICE_PATH, baseAddress, credentials, false)
		{
		}

		/// <summary>
		/// Maps each top-level group, and recursively its children, to SDK models; the
		/// try/catch/finally below is repeated in every remote call of this class.
		/// </summary>
		public GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] GetResourceGroupHierarchy()
		{
			Garletor.Enterprise2.Platform.Contracts.IdentityModel.IUserManager2012 proxy = null;
			var clientFaulted = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetResourceGroupHierarchy().Select(MapWcfResourceGroup).ToArray();
			}
			catch (System.ServiceModel.FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> se)
			{
				// This typed catch must stay ahead of the plain FaultException catch, because C#
				// rejects a catch that a broader earlier catch makes unreachable; in both cases
				// the processed exception is thrown, not the original.
				var fe = ProcessServiceException(se);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.ServiceModel.FaultException e)
			{
				var fe = ProcessServiceException(e);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.Exception ex)
			{
				clientFaulted = ProcessException(ex);
				// Non-fault exceptions are rethrown unchanged, keeping their stack trace, once the
				// faulted flag is recorded.
				throw;
			}
			finally
			{
				// Runs on success and on failure; proxy is still null if GetProxy itself threw,
				// and clientFaulted stays false on the success path.
				CleanupChannel(proxy as System.ServiceModel.ICommunicationObject, clientFaulted);
			}
		}

		public Guid GetResourceGroupId(string resourceGroupPath)
		{
			Garletor.Enterprise2.Platform.Contracts.IdentityModel.IUserManager2012 proxy = null;
			var clientFaulted = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetResourceGroupId(resourceGroupPath);
			}
			catch (System.ServiceModel.FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> se)
			{
				var fe = ProcessServiceException(se);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.ServiceModel.FaultException e)
			{
				var fe = ProcessServiceException(e);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.Exception ex)
			{
				clientFaulted = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as System.ServiceModel.ICommunicationObject, clientFaulted);
			}
		}

		public GARLETOR.ApiClientSDK.GS.Models.ResourceGroup GetResourceGroup(Guid resourceGroupId)
		{
			Garletor.Enterprise2.Platform.Contracts.IdentityModel.IUserManager2012 proxy = null;
			var clientFaulted = false;
			try
			{
				proxy = GetProxy();
				var rg = proxy.GetResourceGroup(resourceGroupId);
				return MapWcfResourceGroup(rg);
			}
			catch (System.ServiceModel.FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> se)
			{
				var fe = ProcessServiceException(se);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.ServiceModel.FaultException e)
			{
				var fe = ProcessServiceException(e);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.Exception ex)
			{
				clientFaulted = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as System.ServiceModel.ICommunicationObject, clientFaulted);
			}
		}

		public bool IsProjectNameAvailable(Guid resourceGroupId, string name)
		{
			Garletor.Enterprise2.Platform.Contracts.IdentityModel.IUserManager2012 proxy = null;
			var clientFaulted = false;
			try
			{
				proxy = GetProxy();
				return proxy.IsResourceNameUnique(resourceGroupId, name);
			}
			catch (System.ServiceModel.FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> se)
			{
				var fe = ProcessServiceException(se);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.ServiceModel.FaultException e)
			{
				var fe = ProcessServiceException(e);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.Exception ex)
			{
				clientFaulted = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as System.ServiceModel.ICommunicationObject, clientFaulted);
			}
		}

		/// <summary>
		/// One remote call for the user's direct entries, then a purely local computation against
		/// the caller's orgs and roles.
		/// </summary>
		public Dictionary<Guid, GARLETOR.ApiClientSDK.GS.Models.Permission[]> GetPermissions(Guid userId, GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] orgs, IList<GARLETOR.ApiClientSDK.GS.Models.Role> roles)
		{
			var entries = GetUserMembershipEntries(userId);
			return CalculateAllPermissions(entries, orgs, roles);
		}

		private Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry[] GetUserMembershipEntries(Guid userId)
		{
			Garletor.Enterprise2.Platform.Contracts.IdentityModel.IUserManager2012 proxy = null;
			var clientFaulted = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetUserMembershipEntries(userId);
			}
			catch (System.ServiceModel.FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> se)
			{
				var fe = ProcessServiceException(se);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.ServiceModel.FaultException e)
			{
				var fe = ProcessServiceException(e);
				clientFaulted = ProcessException(fe);
				throw fe;
			}
			catch (System.Exception ex)
			{
				clientFaulted = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as System.ServiceModel.ICommunicationObject, clientFaulted);
			}
		}

		/// <summary>
		/// Recursive deep copy; IsLibrary is true only when ResourceGroupType is exactly "RG"
		/// (case-sensitive), and ChildResourceGroups must be non-null at every level for the Select
		/// to run.
		/// </summary>
		private static GARLETOR.ApiClientSDK.GS.Models.ResourceGroup MapWcfResourceGroup(Garletor.Enterprise2.Platform.Contracts.IdentityModel.ResourceGroup organization)
		{
			return new GARLETOR.ApiClientSDK.GS.Models.ResourceGroup
			{
				UniqueId = organization.UniqueId,
				Name = organization.Name,
				Description = organization.Description,
				Path = organization.Path,
				ParentResourceGroupId = organization.ParentResourceGroupId,
				IsLibrary = organization.ResourceGroupType == "RG",
				ChildResourceGroups = organization.ChildResourceGroups.Select(c => MapWcfResourceGroup(c)).ToList()
			};
		}

		/// <summary>
		/// Example: role R on group P, whose child is C, plus role S directly on C, gives entries
		/// (P,R), (C,R), (C,S); P's key gets R's typed permissions, C's key gets the deduplicated
		/// union of R's and S's, and the untyped ones are pooled under Guid.Empty.
		/// </summary>
		private Dictionary<Guid, GARLETOR.ApiClientSDK.GS.Models.Permission[]> CalculateAllPermissions(Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry[] entries, GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] orgs, IList<GARLETOR.ApiClientSDK.GS.Models.Role> roles)
		{
			var result = new Dictionary<Guid, GARLETOR.ApiClientSDK.GS.Models.Permission[]>();

			var generalPermissions = new List<GARLETOR.ApiClientSDK.GS.Models.Permission>();

			// Step 1 - find all child orgs for each org

			var allMembershipEntries = GetAllMembershipEntries(entries, orgs);
			foreach (var membershipEntries in allMembershipEntries.GroupBy(e => e.ResourceGroupId))
			{
				List<GARLETOR.ApiClientSDK.GS.Models.Permission> permissionsPerOrg = new List<GARLETOR.ApiClientSDK.GS.Models.Permission>();
				foreach (var entry in membershipEntries)
				{
					// First throws InvalidOperationException when an entry's RoleId is missing
					// from roles, so roles must cover every role the user holds.
					var permissions = roles.First(r => r.UniqueId == entry.RoleId).Permissions;
					permissionsPerOrg.AddRange(permissions);
				}

				// Distinct is deferred, so this query is enumerated once by each of the two Where
				// calls below.
				var distinctPermissions = permissionsPerOrg.Distinct(new PermissionComparer());

				generalPermissions.AddRange(distinctPermissions.Where(p => string.IsNullOrEmpty(GetResourceType(p))));
				result[membershipEntries.Key] = distinctPermissions.Where(p => !string.IsNullOrEmpty(GetResourceType(p))).ToArray();
			}
			// Written even when there are no entries, so the Guid.Empty key is always present,
			// possibly with an empty array; it is deduplicated again because several groups can
			// add the same permission.
			result[Guid.Empty] = generalPermissions.Distinct(new PermissionComparer()).ToArray();
			return result;
		}

		/// <summary>
		/// Returns the upper-cased part before the dot when FullName has exactly one dot, e.g.
		/// "ab.cd" gives "AB"; zero dots, or two or more ("a.b.c" splits into 3), give an empty
		/// string, which marks a general permission.
		/// </summary>
		private static string GetResourceType(GARLETOR.ApiClientSDK.GS.Models.Permission p)
		{
			var split = p.FullName.Split('.');
			if (split.Length != 2) return string.Empty;
			return split[0].ToUpperInvariant();
		}

		/// <summary>
		/// Each entry's group must exist in orgs, because AddAllEntries reads the children of the
		/// group it receives.
		/// </summary>
		private List<Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry> GetAllMembershipEntries(Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry[] entries, GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] orgs)
		{
			List<Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry> allEntries = new List<Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry>();
			foreach (var entry in entries)
			{
				GARLETOR.ApiClientSDK.GS.Models.ResourceGroup rootOrganization = FindResourceGroup(entry.ResourceGroupId, orgs);
				AddAllEntries(rootOrganization, entry, allEntries);
			}
			return allEntries;
		}

		/// <summary>
		/// Depth-first, pre-order search that returns the first group with a matching id, or null;
		/// each level copies its child list to an array for the recursive call.
		/// </summary>
		private GARLETOR.ApiClientSDK.GS.Models.ResourceGroup FindResourceGroup(Guid id, GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] hierarchy)
		{
			foreach(var org in hierarchy)
			{
				if (org.UniqueId == id) return org;
				else
				{
					var o = FindResourceGroup(id, org.ChildResourceGroups.ToArray());
					if (o != null) return o;
				}
			}
			return null;
		}

		/// <summary>
		/// The child entries carry the same RoleId and UserId, so a role on a group reaches all of
		/// its descendants; where direct and inherited assignments overlap, the grouping and
		/// Distinct in CalculateAllPermissions absorb the duplicates.
		/// </summary>
		private void AddAllEntries(GARLETOR.ApiClientSDK.GS.Models.ResourceGroup rg, Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry entry, List<Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry> allEntries)
		{
			allEntries.Add(entry);
			foreach (var childRg in rg.ChildResourceGroups)
			{
				var childEntry = new Garletor.Enterprise2.Platform.Contracts.IdentityModel.MembershipEntry
				{
					ResourceGroupId = childRg.UniqueId,
					RoleId = entry.RoleId,
					UserId = entry.UserId
				};
				AddAllEntries(childRg, childEntry, allEntries);
			}
		}
	}
}
