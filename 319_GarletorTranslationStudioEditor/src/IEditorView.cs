using System;
using System.ComponentModel;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// Editor view made up of dockable view parts; ITopologicalSortable lets it take part in
	/// dependency ordering.
	/// </summary>
	public interface IEditorView : IDockingView, IViewWithParts, ITopologicalSortable, IDisposable
	{
		/// <summary>
		/// Handlers can set Cancel to stop the active configuration from being updated.
		/// </summary>
		event EventHandler<CancelEventArgs> ActiveConfigurationUpdating;

		/// <summary>
		/// Indicates whether the view part specified can be shown without forcing 
		/// another view part to be hidden.
		/// </summary>
		/// <param name="viewPartToShow">The view part to be shown.</param>
		/// <param name="viewPartThatCannotBeHidden">The view part that will not be hidden.</param>
		/// <returns>True iff show the view part will not force the other view part to be hidden.</returns>
		bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPart viewPartToShow, IViewPart viewPartThatCannotBeHidden);

		/// <summary>
		/// Flashes the specified view part by changing its colours for a short time
		/// before restoring them to their original values again.
		/// Will do nothing if the specified view part is not currently visible.
		/// </summary>
		/// <param name="viewPart">The view part to flash.</param>
		void FlashViewPart(IViewPart viewPart);

		/// <summary>
		/// Shows an open document's view part in the centre of the view.
		/// </summary>
		void AddDocumentViewPart(IDocumentViewPart documentViewPart);

		/// <summary>
		/// Takes a closed document's view part out of the view.
		/// </summary>
		void RemoveDocumentViewPart(IDocumentViewPart documentViewPart);

		/// <summary>
		/// The view part that is active in the view.
		/// </summary>
		new IViewPart ActiveViewPart { get; set; }
	}
}
