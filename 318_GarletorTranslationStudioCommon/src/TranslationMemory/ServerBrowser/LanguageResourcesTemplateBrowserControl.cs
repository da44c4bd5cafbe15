/*
 * Lists the server's language resources templates for a server browser, each named and matched by
 * its Name. Any object that is not a ServerBasedLanguageResourcesTemplate gets a null name, which
 * BrowserControl skips when matching a selection.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// The server's language resources templates, by name.
	/// </summary>
	public class LanguageResourcesTemplateBrowserControl : BrowserControl
	{
		public override string HelpId => HelpID.ServerBrowser_SelectLanguageResourceTemplate;

		protected override IEnumerable<object> LoadItems()
		{
			return TranslationProviderServer.GetLanguageResourcesTemplates().Cast<object>();
		}

		protected override string GetName(object item)
		{
			return (item as ServerBasedLanguageResourcesTemplate)?.Name;
		}
	}
}
