/*
 * Lists a server's resource groups for a server browser, named and matched by path. The groups are
 * read as a hierarchy through a user manager client and flattened depth-first, so each group comes
 * before those under it. The shared GroupShareTmPresenter is given the whole hierarchy first, and
 * its visibility check then filters the flat list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// The server's organizations (resource groups), by path, each followed by those under it; the implicit groups the
	/// server keeps for itself are left out.
	/// </summary>
	public class LocationBrowserControl : BrowserControl
	{
		private readonly IUserManagerClientFactory _userManagerClientFactory;

		public LocationBrowserControl()
		{
			_userManagerClientFactory = StudioPluginManager.Resolve<IUserManagerClientFactory>();
		}

		public override string HelpId => HelpID.ServerBrowser_SelectLocation;

		protected override IEnumerable<object> LoadItems()
		{
			ResourceGroup[] hierarchy;
			using (var client = _userManagerClientFactory.Create(TranslationProviderServer.Uri.AbsoluteUri, null))
			{
				hierarchy = client.GetResourceGroupHierarchy() ?? new ResourceGroup[0];
			}
			var presenter = GroupShareTmPresenter.Instance;
			foreach (var group in hierarchy)
			{
				// Tracking has to cover every root before IsVisible is asked below, so it runs as
				// a separate pass.
				presenter.TrackResourceGroupsToBeHidden(group);
			}
			return hierarchy.SelectMany(Flatten).Where(presenter.IsVisible).Cast<object>().ToList();
		}

		protected override string GetName(object item)
		{
			return (item as ResourceGroup)?.Path;
		}

		/// <summary>
		/// Depth-first, parent first: a root R with child C and grandchild G yields R, C, G. A null
		/// child list counts as empty.
		/// </summary>
		private static IEnumerable<ResourceGroup> Flatten(ResourceGroup group)
		{
			yield return group;
			foreach (var child in (group.ChildResourceGroups ?? new List<ResourceGroup>()).SelectMany(Flatten))
			{
				yield return child;
			}
		}
	}
}
