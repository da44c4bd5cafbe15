/*
 * Lists the server's fields templates for a server browser, each named and matched by its Name.
 * Any object that is not a ServerBasedFieldsTemplate gets a null name, which BrowserControl skips
 * when matching a selection.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// The server's fields templates, by name.
	/// </summary>
	public class FieldGroupTemplateBrowserControl : BrowserControl
	{
		public override string HelpId => HelpID.ServerBrowser_SelectFieldGroupTemplate;

		protected override IEnumerable<object> LoadItems()
		{
			return TranslationProviderServer.GetFieldsTemplates().Cast<object>();
		}

		protected override string GetName(object item)
		{
			return (item as ServerBasedFieldsTemplate)?.Name;
		}
	}
}
