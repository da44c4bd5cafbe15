/*
 * Declares two faces of the alignment editing pane. IAlignmentEditorViewPart is the public view
 * part tied to a single AlignmentSession. It exposes the AlignmentModel, the selected source and
 * target segment ids, the active alignment, selection info, undo registration and a dirty-flag
 * setter, with events for selection, active-alignment and dirty changes.
 * IAlignmentEditorViewPartControl is the internal control side. It also receives the bilingual
 * document and the alignment list and returns its WinForms Control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.Core.Processing.Alignment.Core;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	public interface IAlignmentEditorViewPart: IViewPart, IDisposable
	{
		event EventHandler SelectedSegmentsChanged;

		event EventHandler ActiveAlignmentChanged;

		event EventHandler IsDirtyChanged;

		bool IsInitialized { get; }

		AlignmentModel AlignmentModel { get; }

		IEnumerable<DocumentSegmentId> SourceSelectedSegments { get; }

		IEnumerable<DocumentSegmentId> TargetSelectedSegments { get; }

		AlignmentData ActiveAlignment { get; }

		IAlignmentSession AlignmentSession { get; }

		void AddUndoCommand(IUndoCommand command);

		void SetEditorDocumentIsDirty(bool isDirty);

		SelectionInfo SelectionInfo { get; }
	}

	interface IAlignmentEditorViewPartControl
	{
		void Refresh();

		Control GetControl();

		void AddUndoCommand(IUndoCommand commad);

		IEnumerable<DocumentSegmentId> SourceSelectedSegments { get; }

		IEnumerable<DocumentSegmentId> TargetSelectedSegments { get; }

		AlignmentData ActiveAlignment { get; }

		void SetDocument(IBilingualDocument document);

		/// <summary>
		/// The control takes a plain list of AlignmentData, while AlignmentModel is only exposed
		/// for reading.
		/// </summary>
		void SetAlignmentModel(List<AlignmentData> alignmentList);

		event EventHandler SelectedSegmentsChanged;

		event EventHandler ActiveAlignmentChanged;

		event EventHandler IsDirtyChanged;

		AlignmentModel AlignmentModel { get; }
	}
}
