/*
 * Lets XML-editing code call JavaScript functions in the browser's current document through the
 * ScriptInvoker abstraction; exceptions from the call propagate unchanged.
 */
using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.XmlEdit;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
	public class JscriptInvoker : ScriptInvoker
	{
		private readonly WebBrowser _webBrowser;

		public JscriptInvoker(WebBrowser browser)
		{
			_webBrowser = browser;
		}

		public override object Call(string function, object[] args)
		{
			try
			{
				object retVal = _webBrowser.Document.InvokeScript(function, args);
				return retVal;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
