/*
 * Holds one session's editing state around a side-by-side editor: the document, an alignment model
 * wrapping the session's list, a selection on each side, the current segment and the active
 * alignment. Mouse clicks and caret moves update the selection and the current segment. The active
 * alignment is looked up from the current segment. Any change to the alignment model is written
 * back to the session, marks the document dirty and recomputes the active alignment. Inserting and
 * splitting segments edit the source or target framework document of the current segment's side,
 * update the model, and return the alignments before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Interface;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// The control of a session's view part: the alignment side-by-side editor over the session's document, and the
	/// selection of segments on each side (a click selects a segment on its side; with Ctrl held it is added to or taken
	/// from the selection, and the other side's selection stays). The alignment of the segment clicked last is the
	/// active alignment. The session's alignments are its model; a change of them marks the document changed.
	/// </summary>
	internal class AlignmentEditorViewPartControl : UserControl, IInternalUIControl, IAlignmentEditorViewPartControl
	{
		private readonly IAlignmentSession _session;
		private readonly IEventAggregator _eventAggregator;
		private readonly IAlignmentNavigator _navigator;
		private readonly AlignmentSideBySideEditor _editor;
		/// <summary>
		/// Selected left-side ids, in click order. A Ctrl-click toggles an id, so clicking never
		/// adds the same id twice.
		/// </summary>
		private readonly List<DocumentSegmentId> _sourceSelection = new List<DocumentSegmentId>();
		private readonly List<DocumentSegmentId> _targetSelection = new List<DocumentSegmentId>();
		private readonly DocumentUndoBuffer _undoBuffer;
		private IBilingualDocument _document;
		private AlignmentModel _alignmentModel;
		private AlignmentData _activeAlignment;
		/// <summary>
		/// The current segment, with _currentSegmentOnLeft naming its side. It is null when no
		/// segment is current, and both insert and split need it.
		/// </summary>
		private DocumentSegmentId _currentSegment;
		private bool _currentSegmentOnLeft;
		private bool _isDirty;

		public AlignmentEditorViewPartControl(IAlignmentSession session, IEventAggregator eventAggregator, IAlignmentNavigator navigator,
			IEditorPreferences editorPreferences)
		{
			_session = session;
			_eventAggregator = eventAggregator;
			_navigator = navigator;
			// Missing preferences or font settings give an empty font map.
			Dictionary<string, FontName> fonts = editorPreferences?.LanguageFontSettings?.LanguageFonts ?? new Dictionary<string, FontName>();
			_editor = new AlignmentSideBySideEditor(fonts) { Dock = DockStyle.Fill };
			Controls.Add(_editor);
			// The wrapper reads _document on every access, so it stays valid across SetDocument
			// calls.
			_undoBuffer = new DocumentUndoBuffer(this);
			// Each pane reports clicks with its side flag: true means source (left).
			_editor.Source.MouseDown += (sender, e) => OnSegmentClicked(true, e);
			_editor.Target.MouseDown += (sender, e) => OnSegmentClicked(false, e);
			_editor.SelectionChanged += (sender, e) => OnSelectionChanged();
		}

		public event EventHandler SelectedSegmentsChanged;

		public event EventHandler ActiveAlignmentChanged;

		public event EventHandler IsDirtyChanged;

		public AlignmentSideBySideEditor SideBySideEditor => _editor;

		/// <summary>
		/// The undo buffer of the session's document, for the undo and redo actions.
		/// </summary>
		public IEditableWithUndoBuffer Document => _undoBuffer;

		public IBilingualDocument BilingualDocument => _document;

		public AlignmentModel AlignmentModel => _alignmentModel;

		public IEnumerable<DocumentSegmentId> SourceSelectedSegments => _sourceSelection;

		public IEnumerable<DocumentSegmentId> TargetSelectedSegments => _targetSelection;

		public AlignmentData ActiveAlignment => _activeAlignment;

		/// <summary>
		/// Built on every read, so CanSplitCurrentSegment is re-evaluated against the current caret
		/// each time.
		/// </summary>
		public SelectionInfo SelectionInfo => new SelectionInfo(_sourceSelection, _targetSelection, _alignmentModel, _currentSegment, CanSplitCurrentSegment());

		public Control GetControl()
		{
			return this;
		}

		/// <summary>
		/// Follows the go-to pane's requests while the control's session is the active one.
		/// </summary>
		public IDisposable SubscribeToGoTo(IAlignmentEditorService service)
		{
			// A request is followed only when the service's active session is this control's
			// session. The caller must keep and later dispose the returned subscription.
			return _eventAggregator.GetEvent<GoTo.GoToAlignmentEvent>().Subscribe(goToEvent =>
			{
				if (service.ActiveAlignmentSession == _session)
				{
					_navigator.GoToNext(goToEvent, service);
				}
			});
		}

		#region Document and alignments

		public void SetDocument(IBilingualDocument document)
		{
			// Detaches from the old document's undo buffer so that document can no longer drive
			// this control's dirty state.
			if (_document != null)
			{
				_document.UndoBuffer.ContentChanged -= UndoBufferOnContentChanged;
			}
			_document = document;
			_editor.SetDocument(document, false);
			if (_document != null)
			{
				_document.UndoBuffer.ContentChanged += UndoBufferOnContentChanged;
			}
			// The flag is resynced directly, without raising IsDirtyChanged.
			_isDirty = _document != null && _document.IsDirty;
			// Old selections refer to the previous document, so they are cleared.
			ClearSelection();
		}

		public void SetAlignmentModel(List<AlignmentData> alignmentList)
		{
			if (_alignmentModel != null)
			{
				_alignmentModel.AlignmentsChanged -= AlignmentModelOnAlignmentsChanged;
			}
			// Each call builds a new model, which is given SegmentOrder to order segments.
			_alignmentModel = new AlignmentModel(alignmentList) { SegmentOrder = SegmentOrder };
			_alignmentModel.AlignmentsChanged += AlignmentModelOnAlignmentsChanged;
			_editor.AlignmentModel = _alignmentModel;
			// This clears the active alignment. The event fires only if an alignment was active.
			SetActiveAlignment(null);
		}

		/// <summary>
		/// A segment's place: its row on its side; a left segment comes before the right ones of the same row.
		/// </summary>
		private long SegmentOrder(DocumentSegmentId id)
		{
			// Left rows take even numbers and right rows odd ones. For example, left row 3 gives
			// 6, right row 3 gives 7, and an id found on neither side gives long.MaxValue, which
			// sorts last.
			int row = RowNumberOf(id, true);
			if (row >= 0)
			{
				return 2L * row;
			}
			row = RowNumberOf(id, false);
			return row >= 0 ? 2L * row + 1 : long.MaxValue;
		}

		private int RowNumberOf(DocumentSegmentId id, bool leftSide)
		{
			// A linear scan of the side's rows. It returns -1 when the id has no row.
			foreach (KeyValuePair<DocumentSegmentId, IRowInfo> row in _editor.SegmentRows(leftSide))
			{
				if (row.Key.Equals(id))
				{
					return row.Value.RowNumber;
				}
			}
			return -1;
		}

		private void AlignmentModelOnAlignmentsChanged(object sender, EventArgs e)
		{
			// Writes the list back when the model now holds a different instance, so the session
			// always sees the model's list.
			if (!ReferenceEquals(_session.AlignmentList, _alignmentModel.Alignments))
			{
				_session.AlignmentList = _alignmentModel.Alignments;
			}
			if (_document != null)
			{
				// Any change to the alignments marks the document as changed.
				_document.IsDirty = true;
			}
			UpdateDirty();
			// The active alignment is looked up again because the old object may have been
			// replaced in the model.
			SetActiveAlignment(_currentSegment == null ? null : _alignmentModel.GetAlignment(_currentSegment, _currentSegmentOnLeft));
			_editor.RefreshAlignments();
		}

		private void UndoBufferOnContentChanged(object sender, UndoBufferContentChangedEventArgs e)
		{
			// A change to the undo buffer can change the dirty state. It also raises
			// UndoBufferChanged for the undo and redo actions.
			UpdateDirty();
			_undoBuffer.OnChanged();
		}

		public void SetIsDirty(bool isDirty)
		{
			if (_document != null)
			{
				_document.IsDirty = isDirty;
			}
			UpdateDirty();
		}

		private void UpdateDirty()
		{
			bool isDirty = _document != null && _document.IsDirty;
			// IsDirtyChanged fires only when the value actually flips.
			if (isDirty != _isDirty)
			{
				_isDirty = isDirty;
				IsDirtyChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Does the command and puts it in the document's undo buffer; a command that edits the document joins its
		/// edits to it.
		/// </summary>
		public void AddUndoCommand(IUndoCommand command)
		{
			// Without a document, the command is dropped unrecorded.
			if (_document == null)
			{
				return;
			}
			// The command is recorded first. Only an ICollectiveUndoCommand is then executed here
			// through Do, while other commands are just recorded.
			_document.UndoBuffer.AddCommand(command);
			(command as ICollectiveUndoCommand)?.Do();
		}

		public override void Refresh()
		{
			base.Refresh();
			// Drops selected ids that no longer have a row, such as segments removed by an undo,
			// and then re-highlights the rest.
			_sourceSelection.RemoveAll(id => RowNumberOf(id, true) < 0);
			_targetSelection.RemoveAll(id => RowNumberOf(id, false) < 0);
			HighlightSelection();
			_editor.RefreshAlignments();
		}

		#endregion

		#region Selection

		private void OnSegmentClicked(bool leftSide, MouseEventArgs e)
		{
			FrameworkEditControl control = leftSide ? _editor.Source : _editor.Target;
			// Hit-tests the first visible row whose bounds contain the click. A click that yields
			// no segment id is ignored.
			RowInfo row = control.Rows.OfType<RowInfo>().FirstOrDefault(r => !r.Hidden && r.Bounds.Contains(e.Location));
			DocumentSegmentId id = AlignmentSideBySideEditor.SegmentIdOf(row);
			if (id == null)
			{
				return;
			}
			List<DocumentSegmentId> side = leftSide ? _sourceSelection : _targetSelection;
			// With Ctrl held, the id is toggled on its own side and the other side's selection
			// stays. Without Ctrl, both sides are cleared and only this id remains.
			if ((ModifierKeys & Keys.Control) == Keys.Control)
			{
				if (!side.Remove(id))
				{
					side.Add(id);
				}
			}
			else
			{
				_sourceSelection.Clear();
				_targetSelection.Clear();
				side.Add(id);
			}
			// The clicked segment becomes current even when a Ctrl-click just removed it from the
			// selection.
			_currentSegment = id;
			_currentSegmentOnLeft = leftSide;
			HighlightSelection();
			SetActiveAlignment(_alignmentModel?.GetAlignment(id, leftSide));
			SelectedSegmentsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Selects the segments of an alignment (the go-to pane's find) and scrolls to it.
		/// </summary>
		public void SelectAlignment(AlignmentData alignment)
		{
			_sourceSelection.Clear();
			_targetSelection.Clear();
			_sourceSelection.AddRange(alignment.LeftIds);
			_targetSelection.AddRange(alignment.RightIds);
			// The current segment is the alignment's first left id if it has one. Otherwise it is
			// the first right id, or null when both lists are empty.
			bool onLeft = alignment.LeftIds.Count > 0;
			_currentSegment = onLeft ? alignment.LeftIds[0] : alignment.RightIds.FirstOrDefault();
			_currentSegmentOnLeft = onLeft;
			// The editor scrolls only when the current segment has a row on its side.
			int row = _currentSegment == null ? -1 : RowNumberOf(_currentSegment, onLeft);
			if (row >= 0)
			{
				FrameworkEditControl control = onLeft ? _editor.Source : _editor.Target;
				control.ScrollToRow(row, 0);
			}
			HighlightSelection();
			SetActiveAlignment(alignment);
			SelectedSegmentsChanged?.Invoke(this, EventArgs.Empty);
		}

		private void ClearSelection()
		{
			_sourceSelection.Clear();
			_targetSelection.Clear();
			_currentSegment = null;
			HighlightSelection();
		}

		/// <summary>
		/// The caret moved: its segment becomes the current one.
		/// </summary>
		private void OnSelectionChanged()
		{
			FrameworkEditControl control = _editor.ActiveEditControl as FrameworkEditControl;
			DocumentSegmentId id = control == null ? null : AlignmentSideBySideEditor.SegmentIdOf(control.ActiveRow);
			if (id != null)
			{
				_currentSegment = id;
				_currentSegmentOnLeft = control == _editor.Source;
			}
			SelectedSegmentsChanged?.Invoke(this, EventArgs.Empty);
		}

		private void HighlightSelection()
		{
			foreach (bool leftSide in new[] { true, false })
			{
				List<DocumentSegmentId> selection = leftSide ? _sourceSelection : _targetSelection;
				foreach (KeyValuePair<DocumentSegmentId, IRowInfo> row in _editor.SegmentRows(leftSide))
				{
					row.Value.Highlighted = selection.Contains(row.Key);
				}
				(leftSide ? _editor.Source : _editor.Target).Invalidate();
			}
		}

		private void SetActiveAlignment(AlignmentData alignment)
		{
			// Compares by reference. Passing the same object again raises no event and does no
			// refresh.
			if (ReferenceEquals(alignment, _activeAlignment))
			{
				return;
			}
			_activeAlignment = alignment;
			_editor.AlignmentColumn.HighlightedAlignment = alignment;
			_editor.RefreshAlignments();
			ActiveAlignmentChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Inserting and splitting segments

		/// <summary>
		/// Inserts an empty segment before or after the current segment on its side; it stands alone.
		/// </summary>
		public AlignmentsChangeInfo InsertSegment(bool insertBefore)
		{
			// With no current segment, nothing changes and the returned info has both lists empty.
			ISegmentContainerNode current = CurrentSegmentNode(out IFrameworkDocument document);
			if (current == null)
			{
				return new AlignmentsChangeInfo(new List<AlignmentData>(), new List<AlignmentData>());
			}
			ISegmentPairProperties properties = NewSegmentProperties();
			if (insertBefore)
			{
				// Inserting before means inserting after the previous row's segment. When the
				// current segment is first, the active range is moved to its start and
				// InsertSegment gets a null node.
				ISegmentContainerNode previous = PreviousSegmentNode(current);
				if (previous == null)
				{
					document.MoveActiveRange(new ContentRange(new Position(current.StartNode)));
				}
				document.InsertSegment(properties, previous);
			}
			else
			{
				document.InsertSegment(properties, current);
			}
			// The new segment shares the current segment's paragraph unit.
			DocumentSegmentId id = new DocumentSegmentId(_currentSegment.ParagraphUnitId, properties.Id);
			// The new segment gets its own alignment, holding it on the current side and nothing
			// on the other side.
			AlignmentData alone = _currentSegmentOnLeft
				? new AlignmentData(new[] { id }, new DocumentSegmentId[0])
				: new AlignmentData(new DocumentSegmentId[0], new[] { id });
			_alignmentModel.AddAlignments(new[] { alone });
			// The returned info lists nothing removed and one alignment added.
			return new AlignmentsChangeInfo(new List<AlignmentData>(), new List<AlignmentData> { alone });
		}

		/// <summary>
		/// Splits the current segment at the caret: the text after it goes into a new segment just after, in the same
		/// alignment.
		/// </summary>
		public AlignmentsChangeInfo SplitCurrentSegment()
		{
			ISegmentContainerNode current = CurrentSegmentNode(out IFrameworkDocument document);
			// Splitting needs a current segment and a caret strictly inside its text.
			if (current == null || !CanSplitCurrentSegment())
			{
				return new AlignmentsChangeInfo(new List<AlignmentData>(), new List<AlignmentData>());
			}
			Position caret = document.ActiveRange.From;
			// Selects from the caret to the segment's end, copies that text and deletes it. A new
			// segment is inserted after the current one, and the copied text is put back with
			// Replace at the active range as InsertSegment leaves it.
			document.MoveActiveRange(new ContentRange(caret, new Position(current.EndNode)));
			IDocumentFragment rest = document.Copy();
			document.Delete();
			ISegmentPairProperties properties = NewSegmentProperties();
			document.InsertSegment(properties, current);
			document.Replace(rest);

			DocumentSegmentId id = new DocumentSegmentId(_currentSegment.ParagraphUnitId, properties.Id);
			AlignmentData original = _alignmentModel.GetAlignment(_currentSegment, _currentSegmentOnLeft);
			List<AlignmentData> originalState = new List<AlignmentData>();
			List<AlignmentData> newState = new List<AlignmentData>();
			if (original != null)
			{
				AlignmentData split = (AlignmentData)original.Clone();
				List<DocumentSegmentId> ids = _currentSegmentOnLeft ? split.LeftIds : split.RightIds;
				// The new id goes right after the current one on its side: left [a, b] split at a
				// becomes [a, n, b]. The type is then recomputed from the counts, so a one-to-one
				// alignment becomes two-to-one.
				ids.Insert(ids.IndexOf(_currentSegment) + 1, id);
				split.AlignmentType = AlignmentData.TypeOf(split.LeftIds.Count, split.RightIds.Count);
				// The original is replaced by the edited clone, so the returned info carries both
				// the old and the new state.
				_alignmentModel.RemoveAlignments(new[] { original });
				_alignmentModel.AddAlignments(new[] { split });
				originalState.Add(original);
				newState.Add(split);
			}
			// If the current segment had no alignment, the document is still split but both
			// returned lists are empty.
			return new AlignmentsChangeInfo(originalState, newState);
		}

		/// <summary>
		/// Whether the caret stands inside the text of the current segment, not at its start or end.
		/// </summary>
		private bool CanSplitCurrentSegment()
		{
			ISegmentContainerNode current = CurrentSegmentNode(out IFrameworkDocument document);
			if (current == null || document.ActiveRange == null || document.ActiveRange.From == null)
			{
				return false;
			}
			Position caret = document.ActiveRange.From;
			ITextNode text = caret.Node as ITextNode;
			if (text == null || !IsInside(text, current))
			{
				return false;
			}
			// Collects every text node under the segment in order. For a single text "Hello",
			// offset 0 is the start, 5 is the end, and 2 can be split. A caret outside a text node
			// gives false.
			IEnumerable<ITextNode> texts = current.FindAllNodes(node => node is ITextNode, true).OfType<ITextNode>().ToList();
			bool atStart = caret.TextOffset == 0 && texts.FirstOrDefault() == text;
			bool atEnd = caret.TextOffset >= text.Text.Properties.Text.Length && texts.LastOrDefault() == text;
			return !atStart && !atEnd;
		}

		private static bool IsInside(IAbstractNode node, IAbstractContainerNode container)
		{
			// Walks up the parent chain. The result is true only when the container is an ancestor
			// of the node.
			for (IAbstractContainerNode parent = node.Parent; parent != null; parent = parent.Parent)
			{
				if (parent == container)
				{
					return true;
				}
			}
			return false;
		}

		private ISegmentContainerNode CurrentSegmentNode(out IFrameworkDocument document)
		{
			document = null;
			if (_currentSegment == null || _editor.Document == null)
			{
				return null;
			}
			// The side flag picks the source or target framework document.
			document = _currentSegmentOnLeft ? _editor.Document.Source : _editor.Document.Target;
			return document.GetSegment(_currentSegment.ParagraphUnitId, _currentSegment.SegmentId);
		}

		private ISegmentContainerNode PreviousSegmentNode(ISegmentContainerNode segment)
		{
			IRowInfo previous = null;
			// Rows are walked in order and the row before the match is returned. The first
			// segment, or one without a row, gives null.
			foreach (KeyValuePair<DocumentSegmentId, IRowInfo> row in _editor.SegmentRows(_currentSegmentOnLeft))
			{
				if (row.Value.SegmentContainer == segment)
				{
					return previous?.SegmentContainer;
				}
				previous = row.Value;
			}
			return null;
		}

		/// <summary>
		/// Properties of a new segment, its id one more than the highest of the document's.
		/// </summary>
		private ISegmentPairProperties NewSegmentProperties()
		{
			// Takes the highest numeric segment id across both sides; ids that don't parse count
			// as 0. Ids "3", "7" and "x" give a new id of 8, and no rows at all give 1.
			long highest = _editor.SegmentRows(true).Concat(_editor.SegmentRows(false))
				.Select(row => long.TryParse(row.Key.SegmentId.Id, out long id) ? id : 0).DefaultIfEmpty(0).Max();
			ISegmentPairProperties properties = _document.ItemFactory.CreateSegmentPairProperties();
			properties.Id = new SegmentId(highest + 1);
			return properties;
		}

		#endregion

		/// <summary>
		/// The session's document's undo buffer, as the undo and redo actions use it.
		/// </summary>
		private class DocumentUndoBuffer : IEditableWithUndoBuffer
		{
			/// <summary>
			/// Every member goes to the owner's current document buffer, read afresh on each
			/// access. With no document, each member does nothing or returns zero, empty or false.
			/// </summary>
			private readonly AlignmentEditorViewPartControl _owner;

			public DocumentUndoBuffer(AlignmentEditorViewPartControl owner)
			{
				_owner = owner;
			}

			public event DocumentWithUndoBufferEventHandler UndoBufferChanged;

			private IUndoBuffer Buffer => _owner._document?.UndoBuffer;

			public void OnChanged()
			{
				UndoBufferChanged?.Invoke(this);
			}

			public void AddCommand(IUndoCommand command)
			{
				Buffer?.AddCommand(command);
			}

			public void BeginCompositeCommand(string commandName)
			{
				Buffer?.BeginCompositeOperation(commandName);
			}

			public void BeginCompositeCommandExtendingLastCommand(string commandName)
			{
				Buffer?.BeginCompositeOperationExtendingLastOperation(commandName);
			}

			public void EndCompositeCommand()
			{
				Buffer?.EndCompositeOperation();
			}

			public bool CanUndo => Buffer != null && Buffer.CanUndo;

			public bool CanRedo => Buffer != null && Buffer.CanRedo;

			public string UndoOperationName => Buffer?.UndoOperationName;

			public string RedoOperationName => Buffer?.RedoOperationName;

			public void Undo()
			{
				UndoMultiple(1);
			}

			public void Redo()
			{
				RedoMultiple(1);
			}

			/// <summary>
			/// The buffer's count is narrowed to int, and is 0 without a document.
			/// </summary>
			public int UndoOperationCount => (int)(Buffer?.UndoOperationCount ?? 0);

			public string[] UndoOperationNames => Buffer?.UndoOperationNames ?? new string[0];

			public string[] RedoOperationNames => Buffer?.RedoOperationNames ?? new string[0];

			public int RedoOperationCount => (int)(Buffer?.RedoOperationCount ?? 0);

			public void UndoMultiple(int count)
			{
				// Undo and redo run through the editor, not the buffer directly. Refresh then
				// prunes selected ids whose rows are gone.
				_owner._editor.UndoMultiple(count);
				_owner.Refresh();
			}

			public void RedoMultiple(int count)
			{
				_owner._editor.RedoMultiple(count);
				_owner.Refresh();
			}
		}
	}
}
