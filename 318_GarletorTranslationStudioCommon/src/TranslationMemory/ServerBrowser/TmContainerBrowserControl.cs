/*
 * Lists the server's translation memory containers for a server browser. Each is named and matched
 * by the path built from its parent resource group path and its name, so the listed name includes
 * the organization it sits in.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// The server's translation memory containers, by path (their organization's path and name).
	/// </summary>
	public class TmContainerBrowserControl : BrowserControl
	{
		public override string HelpId => HelpID.ServerBrowser_SelectTranslationMemoryContainer;

		protected override IEnumerable<object> LoadItems()
		{
			return TranslationProviderServer.GetContainers().Cast<object>();
		}

		protected override string GetName(object item)
		{
			var container = item as TranslationMemoryContainer;
			// Objects that are not containers get a null name and are skipped when matching a
			// selection.
			return container == null ? null : LanguagePlatformUtilities.GetServerObjectPath(container.ParentResourceGroupPath, container.Name);
		}
	}
}
