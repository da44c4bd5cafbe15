using System;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface represents a visual document view for viewing and editing documents
	/// that are opened by custom editors.
	/// </summary>
	public interface IDocumentView : IDisposable
	{
		/// <summary>
		/// Gets the document view site.
		/// </summary>
		IDocumentViewSite Site { get; }

		/// <summary>
		/// Initializes the instance.
		/// </summary>
		/// <param name="site">The document view site.</param>
		/// <param name="settings">The settings group.</param>
		void Init(IDocumentViewSite site, ISettingsGroup settings);

		/// <summary>
		/// Creates a UI control to be embedded in the document view part.
		/// </summary>
		/// <returns>The UI control.</returns>
		Control CreateControl();

		/// <summary>
		/// Called when the document view is to be activated.
		/// </summary>
		void OnActivate();

		/// <summary>
		/// Returns whether or not deactivation of the document view is allowed.
		/// </summary>
		/// <returns><b>True</b> or <b>false</b>.</returns>
		bool OnDeactivate();

		/// <summary>
		/// Refreshes the contents of the document view.
		/// </summary>
		void Refresh();

		/// <summary>
		/// Called to save the document view's state when it is deactivated.
		/// </summary>
		/// <param name="settings">The settings group.</param>
		void SaveState(ISettingsGroup settings);
	}
}
