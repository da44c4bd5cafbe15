/*
 * Supplies a browser control, a description text and a server browser dialog, all tied to a
 * translation provider server.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	public interface IBrowserDialogSupport
	{
		IBrowserControl CreateBrowserControl();

		string GetBrowserDescription();

		TranslationProviderServer TranslationProviderServer { get; set; }
		IServerBrowserDialog BrowserDialog { get; }
	}
}
