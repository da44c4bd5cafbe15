/*
 * Contract for a browser control over a translation provider server that exposes its UserControl,
 * selection, help id and error state, and raises ItemDoubleClick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	public interface IBrowserControl
	{
		/// <summary>
		/// Handlers receive the concrete BrowserControl type, not this interface.
		/// </summary>
		event Action<BrowserControl> ItemDoubleClick;

		TranslationProviderServer TranslationProviderServer { get; set; }

		/// <summary>
		/// Reload data of tree view or list view.
		/// </summary>
		void RefreshData();

		object SelectedObject { get; set; }
		/// <summary>
		/// Multi-selection counterpart to SelectedObject.
		/// </summary>
		List<object> SelectedObjects { get; set; }
		string SelectedObjectName { get; }
		string HelpId { get; }
		bool HasErrors { get; }

		UserControl GetControl();
	}
}
