/*
 * Wraps one change of alignments in the model as an undoable command. Do computes the change
 * through DoCommand when it is set, and otherwise through ConnectOneToOne or UpdateAlignment
 * depending on the update mode. It stores the returned before and after states. Undo and Redo swap
 * those states in the model, and each step ends by invoking AfterCommandExecuted.
 */
using System;
using System.Collections.Generic;

using Garletor.DesktopEditor.EditorApi.Implementation;

using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	public class ChangeAlignmentCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentModel _alignmentModel;
		private readonly AlignmentModel.UpdateMode _updateMode;
		private readonly IEnumerable<DocumentSegmentId> _sourceSegmentIds;
		private readonly IEnumerable<DocumentSegmentId> _targetSegmentIds;
		private AlignmentsChangeInfo _alignmentsChangeInfo;

		public ChangeAlignmentCommand(AlignmentModel alignmentModel, IEnumerable<DocumentSegmentId> sourceSegmentIds,
			IEnumerable<DocumentSegmentId> targetSegmentIds, AlignmentModel.UpdateMode updateMode, string name)
			: base(name)
		{
			_alignmentModel = alignmentModel;
			_sourceSegmentIds = sourceSegmentIds;
			_targetSegmentIds = targetSegmentIds;
			_updateMode = updateMode;
		}

		/// <summary>
		/// Contains back and redo info about how the alignments changed.
		/// </summary>
		public AlignmentsChangeInfo AlignmentsChange => _alignmentsChangeInfo;

		public Action AfterCommandExecuted { get; set; }

		/// <summary>
		/// When set, replaces the built-in update logic, and the change info it returns drives Undo
		/// and Redo.
		/// </summary>
		public Func<AlignmentsChangeInfo> DoCommand { get; set; }

		public override void Do()
		{
			if (DoCommand != null)
			{
				_alignmentsChangeInfo = DoCommand();
			}
			else if (_updateMode == AlignmentModel.UpdateMode.ConnectOneToOne)
			{
				_alignmentsChangeInfo = _alignmentModel.ConnectOneToOne(_sourceSegmentIds, _targetSegmentIds);
			}
			else
			{
				_alignmentsChangeInfo = _alignmentModel.UpdateAlignment(_sourceSegmentIds, _targetSegmentIds, _updateMode, true);
			}

			AfterCommandExecuted?.Invoke();
		}

		/// <summary>
		/// Needs Do to have run first, since it reads the stored change info; the new state is
		/// removed before the original one is put back.
		/// </summary>
		public override void Undo()
		{
			_alignmentModel.RemoveAlignments(_alignmentsChangeInfo.NewState);
			_alignmentModel.AddAlignments(_alignmentsChangeInfo.OriginalState);
			AfterCommandExecuted?.Invoke();
		}

		public override void Redo()
		{
			_alignmentModel.RemoveAlignments(_alignmentsChangeInfo.OriginalState);
			_alignmentModel.AddAlignments(_alignmentsChangeInfo.NewState);
			AfterCommandExecuted?.Invoke();
		}
	}
}
