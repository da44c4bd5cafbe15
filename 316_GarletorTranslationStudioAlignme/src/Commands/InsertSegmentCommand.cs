/*
 * Inserts a segment before or after the current one through the view control as an undoable
 * command. It records telemetry for each insert and each undo, and notifies AfterCommandExecuted.
 */
using System;

using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	internal class InsertSegmentCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentEditorViewPartControl _viewPartControl;
		private AlignmentsChangeInfo _alignmentsChange;
		private readonly IBilingualDocument _document;
		private readonly AlignmentModel _alignmentModel;
		private readonly IAlignmentTelemetryRecorder _telemetryRecorder;
		private readonly bool _insertBefore;

		public InsertSegmentCommand(AlignmentModel alignmentModel, AlignmentEditorViewPartControl viewPartControl,
			IBilingualDocument document, bool insertBefore, IAlignmentTelemetryRecorder telemetryRecorder)
			: base(StringResources.InsertSegmentCommand_Name)
		{
			_alignmentModel = alignmentModel;
			_viewPartControl = viewPartControl;
			_document = document;
			_insertBefore = insertBefore;
			_telemetryRecorder = telemetryRecorder;
		}

		public Action AfterCommandExecuted { get; set; }

		public override void Do()
		{
			// The insert is bracketed as a composite operation on the document's undo buffer, so
			// the document edits made inside InsertSegment are grouped under this command's name.
			_document.UndoBuffer.BeginCompositeOperationExtendingLastOperation(StringResources.InsertSegmentCommand_Name);
			_alignmentsChange = _viewPartControl.InsertSegment(_insertBefore);
			_document.UndoBuffer.EndCompositeOperation();
			AfterCommandExecuted?.Invoke();
			_telemetryRecorder.RecordInsertSegmentAction(_insertBefore, false);
		}

		public override void Undo()
		{
			// Undo restores only the alignment model from the change info returned by
			// InsertSegment; the telemetry call passes true to mark the action as an undo.
			_alignmentModel.RemoveAlignments(_alignmentsChange.NewState);
			_alignmentModel.AddAlignments(_alignmentsChange.OriginalState);
			AfterCommandExecuted?.Invoke();
			_telemetryRecorder.RecordInsertSegmentAction(_insertBefore, true);
		}
	}
}
