/*
 * Injects a changeHashValue function into a WebView2 page when it is missing, then calls it to set
 * the page's URL fragment. DocumentCompletedHandler must run before ChangeHashValue.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Terms
{
	public static class JavaScriptInjector
	{
		internal static void DocumentCompletedHandler(CoreWebView2 webView)
		{
			// inject script for manipulating URLs
			webView.ExecuteScriptAsync(@"typeof changeHashValue === 'function'").ContinueWith(t =>
			{
				// Script results arrive as JSON text, so only the string "true" means the function
				// already exists.
				if (t.Result != "true")
				{
					webView.ExecuteScriptAsync(@"
                           const script = document.createElement('script');
                           script.textContent = 'function changeHashValue(hashParameters) { document.location=""#""+hashParameters; }';
                           document.head.appendChild(script);");
				}
			}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
		}

		internal static void ChangeHashValue(this CoreWebView2 webView, string hashParameters)
		{
			// Serializing turns the value into a quoted, escaped JavaScript string literal, and a
			// null value becomes an empty string.
			webView.ExecuteScriptAsync("changeHashValue(" + JsonConvert.SerializeObject(hashParameters ?? string.Empty) + ")");
		}
	}
}
