/*
 * Disposable modal dialog for browsing a translation provider server: it is shown with an owner
 * window and reports the selected server object, its name and whether there are errors.
 */
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	public interface IServerBrowserDialog : IDisposable
	{
		TranslationProviderServer TranslationProviderServer { get; set; }

		DialogResult ShowDialog(IWin32Window owner);

		void RefreshData();

		bool HasErrors { get; }

		string SelectedServerObjectName { get; }

		object SelectedServerObject { get; set; }
        bool IsDisposed { get; }
    }
}
