/*
 * Lets the user pick a resource group, called a location, on the current translation provider
 * server. The selection is kept by the base browser as a server object and read back as a
 * ResourceGroup. Setting a location by path resolves it on the server with a freshly created user
 * manager client, looking up the group's id and then the group. Lookup failures go to the
 * exception handling service and leave the selection null.
 */
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using System;
using System.ComponentModel;

using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	public class LocationServerBrowser : TmServerBrowser
	{
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IUserManagerClientFactory _userManagerClientFactory;
		/// <summary>
		/// Both services come from the plugin manager, so it must be able to resolve them before a
		/// browser is constructed.
		/// </summary>
		public LocationServerBrowser()
		{
			_exceptionHandlingService = StudioPluginManager.Resolve<IExceptionHandlingService>();
			_userManagerClientFactory = StudioPluginManager.Resolve<IUserManagerClientFactory>();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ResourceGroup SelectedLocation
		{
			get { return GetSelectedServerObject() as ResourceGroup; }
			set { SetSelectedServerObject(value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedLocationPath
		{
			get { var location = SelectedLocation; return location?.Path; }
			// Any path the lookup cannot resolve, including null or empty, clears the selection to
			// null.
			set { SelectedLocation = GetOrganizationObject(value); }
		}

		public void SelectDefaultLocation()
		{
			// With no server there is nothing to query, so the current selection stays as it is.
			if (TranslationProviderServer == null)
			{
				return;
			}

			ResourceGroup[] resourceGroups;
			using (var client = _userManagerClientFactory.Create(TranslationProviderServer.Uri.AbsoluteUri, null))
			{
				resourceGroups = client.GetResourceGroupHierarchy();
			}
			if (resourceGroups != null && resourceGroups.Length > 0)
			{
				// The first group of the hierarchy becomes the default; a null or empty hierarchy
				// leaves the selection unchanged.
				SetSelectedServerObject(resourceGroups[0]);
			}
		}

		public override IBrowserControl CreateBrowserControl()
		{
			return new LocationBrowserControl();
		}

		public override string GetBrowserDescription()
		{
			return StringResources.ServerBrowser_SelectLocation;
		}

		protected override string GetServerObjectName(object serverObject)
		{
			if (serverObject is ResourceGroup organization)
			{
				return organization.Path;
			}

			// Null or any non-ResourceGroup object gets an empty name.
			return string.Empty;
		}

		public void SetSelectedLocation(string locationPath)
		{
			var location = GetOrganizationObject(locationPath);
			SetSelectedServerObject(location);
		}

		private ResourceGroup GetOrganizationObject(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}

			try
			{
				using (var client = _userManagerClientFactory.Create(TranslationProviderServer.Uri.AbsoluteUri, null))
				{
					var id = client.GetResourceGroupId(path);
					// An empty Guid means the path is unknown, so null is returned without
					// fetching a group.
					return id == Guid.Empty ? null : client.GetResourceGroup(id);
				}
			}
			catch (InvalidOperationException ex)
			{
				// A missing group is reported through InvalidOperationException; other exceptions
				// get a generic message, and both fall through to return null.
				_exceptionHandlingService.HandleException(ex, string.Format(StringResources.LocationServerBrowser_ResourceGroupDoesNotExist, path));
			}
			catch (Exception ex)
			{
				_exceptionHandlingService.HandleException(ex, string.Format(StringResources.LocationServerBrowser_ErrorWhenTryingToGetResourceGroup, path));
			}
			return null;
		}
	}
}
