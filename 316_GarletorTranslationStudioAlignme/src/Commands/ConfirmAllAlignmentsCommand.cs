using System;

using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	/// <summary>
	/// Undoable confirm or reject of every alignment; undo applies the opposite flag to all of
	/// them.
	/// </summary>
	public class ConfirmAllAlignmentsCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentModel _alignmentModel;
		private readonly bool _alignmentConfirmation;

		public Action AfterCommandExecuted { get; set; }

		public ConfirmAllAlignmentsCommand(AlignmentModel alignmentModel, bool alignmentConfirmation)
			: base(alignmentConfirmation ? StringResources.ConfirmAllAlignmentsCommand_Name : StringResources.RejectAllAlignmentsCommand_Name)
		{
			_alignmentModel = alignmentModel;
			_alignmentConfirmation = alignmentConfirmation;
		}

		public override void Do()
		{
			_alignmentModel.SetConfirmationOnAllAlignments(_alignmentConfirmation);
			AfterCommandExecuted?.Invoke();
		}

		public override void Undo()
		{
			// All alignments receive the opposite value, whatever each one held before Do.
			_alignmentModel.SetConfirmationOnAllAlignments(!_alignmentConfirmation);
			AfterCommandExecuted?.Invoke();
		}
	}
}
