/*
 * Declares the resource group and permission operations a WCF user manager client provides,
 * returning API client SDK models; GetPermissions takes the group hierarchy and role list from the
 * caller instead of fetching them.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.WCF
{
	internal interface IWcfClientAdapter
	{
		GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] GetResourceGroupHierarchy();
		Guid GetResourceGroupId(string resourceGroupPath);
		GARLETOR.ApiClientSDK.GS.Models.ResourceGroup GetResourceGroup(Guid resourceGroupId);
		bool IsProjectNameAvailable(Guid resourceGroupId, string name);
		Dictionary<Guid, GARLETOR.ApiClientSDK.GS.Models.Permission[]> GetPermissions(Guid userId, GARLETOR.ApiClientSDK.GS.Models.ResourceGroup[] orgs, IList<GARLETOR.ApiClientSDK.GS.Models.Role> roles);
	}
}
