/*
 * Splits the current segment through the view control as an undoable command. Do wraps the split
 * in a composite undo-buffer operation, keeps the returned alignment change, calls
 * AfterCommandExecuted and records telemetry. Undo puts the original alignments back.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	internal class SplitCurrentSegmentCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentEditorViewPartControl _viewPartControl;
		private AlignmentsChangeInfo _alignmentsChange;
		private readonly IBilingualDocument _document;
		private readonly AlignmentModel _alignmentModel;
		private readonly IAlignmentTelemetryRecorder _telemetryRecorder;

		public SplitCurrentSegmentCommand(AlignmentModel alignmentModel, AlignmentEditorViewPartControl viewPartControl,
			IBilingualDocument document, IAlignmentTelemetryRecorder telemetryRecorder)
			: base(StringResources.SplitCurrentSegmentCommand_Name)
		{
			_alignmentModel = alignmentModel;
			_viewPartControl = viewPartControl;
			_document = document;
			_telemetryRecorder = telemetryRecorder;
		}

		public Action AfterCommandExecuted { get; set; }

		public override void Do()
		{
			// The undo-buffer operation uses the split action's undo name, not this command's
			// name.
			_document.UndoBuffer.BeginCompositeOperationExtendingLastOperation(StringResources.SplitCurrentSegmentAction_UndoOperation_Name);
			_alignmentsChange = _viewPartControl.SplitCurrentSegment();
			_document.UndoBuffer.EndCompositeOperation();
			AfterCommandExecuted?.Invoke();
			_telemetryRecorder.RecordSegmentSplitAction(false);
		}

		public override void Undo()
		{
			_alignmentModel.RemoveAlignments(_alignmentsChange.NewState);
			_alignmentModel.AddAlignments(_alignmentsChange.OriginalState);
			AfterCommandExecuted?.Invoke();
			// The telemetry flag is false for the split itself and true here for its undo.
			_telemetryRecorder.RecordSegmentSplitAction(true);
		}
	}
}
