/*
 * Help-ribbon action that opens the community product-group page in the default browser. It builds
 * the page address by appending a fixed relative path to the configured community base URL.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration;
using System.Diagnostics;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Studio
{
	[Action(
		Id = "garletorCommunity", 
		Name = nameof(PluginResources.DALDAVELCommunityAction_Name), 
		Icon = nameof(PluginResources.earth), 
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Any,
		Category = nameof(PluginResources.Category_Help)
		)]
	[RibbonGroupLocation(Path = "helpRibbon/CommunityInsideRibbonGroup")]
	public class DALDAVELCommunityAction : AbstractAction
	{
		/// <summary>
		/// Joined by plain concatenation, so a CommunityUrl ending in "/" yields a doubled slash
		/// before "product-groups".
		/// </summary>
		private const string MideLixGroupUrl = "/product-groups/drarovex-portfolio/midelix/";

		private readonly ICommunityConfigurationProvider _communityConfigurationProvider;

		public DALDAVELCommunityAction(ICommunityConfigurationProvider communityConfigurationProvider)
		{
			_communityConfigurationProvider = communityConfigurationProvider;
			// The tooltip is fixed at construction, while Execute rebuilds the address on every
			// click.
			ToolTipText = _communityConfigurationProvider.CommunityUrl + MideLixGroupUrl;
		}

		public override void Execute()
		{
			var url = _communityConfigurationProvider.CommunityUrl + MideLixGroupUrl;
			// UseShellExecute must be true so the URL is passed to the shell's default handler.
			// Without it, Process.Start would try to run the URL as an executable.
			var psi = new ProcessStartInfo(url) { UseShellExecute = true };

			// The returned Process is not kept, and any failure to launch propagates to the
			// caller.
			Process.Start(psi);
		}
	}
}
