using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using FieldDefinition = Garletor.LanguagePlatform.TranslationMemoryApi.FieldDefinition;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// A translation memory grid whose units are edited in place: text typed in a row, a field value changed or a
	/// unit marked for deletion is a pending change of the unit (the unit's memory copy changes, its original is
	/// kept) until the changes are committed to the unit's memory through its change committer, or discarded.
	/// </summary>
	public abstract class AbstractGridEditableTranslationMemoryControl<T> : AbstractTranslationMemoryControl<T>, IGridEditableTranslationMemoryControl<T>
		where T : class, ITranslationUnitItem
	{
		/// <summary>
		/// The most changes kept pending; past it they must be committed or discarded first.
		/// </summary>
		public const int MaximumPendingChangeCount = 1000;

		private readonly Dictionary<TranslationUnitUniqueIdentifier, ChangedTranslationUnit> _changes = new Dictionary<TranslationUnitUniqueIdentifier, ChangedTranslationUnit>();
		private readonly Dictionary<TranslationUnitUniqueIdentifier, IList<string>> _validationMessages = new Dictionary<TranslationUnitUniqueIdentifier, IList<string>>();
		private IBilingualDocument _document;
		private long _lastRedoCount;

		protected AbstractGridEditableTranslationMemoryControl()
		{
			_editor.Source.OverwriteModeChanged += (sender, e) => OverwriteModeChanged?.Invoke(this, EventArgs.Empty);
			_editor.Target.OverwriteModeChanged += (sender, e) => OverwriteModeChanged?.Invoke(this, EventArgs.Empty);
			CutActionHandler = new TranslationMemoryControlCutActionHandler<T>(this);
			PasteActionHandler = new TranslationMemoryControlPasteActionHandler<T>(this);
			UndoActionHandler = new UndoBufferActionHandler(UndoBufferActionHandler.UndoBufferActionMode.Undo, this, _editor);
			RedoActionHandler = new UndoBufferActionHandler(UndoBufferActionHandler.UndoBufferActionMode.Redo, this, _editor);
		}

		public event EventHandler PendingChangeListChanged;

		public event EventHandler<ValidationStatusChangedEventArgs<T>> ValidationStatusChanged;

		public event EventHandler OverwriteModeChanged;

		public event DocumentWithUndoBufferEventHandler UndoBufferChanged;

		public IRetargetableActionHandler CutActionHandler { get; }

		public IRetargetableActionHandler PasteActionHandler { get; }

		public IRetargetableActionHandlerWithPopup UndoActionHandler { get; }

		public IRetargetableActionHandlerWithPopup RedoActionHandler { get; }

		/// <summary>
		/// The change committer of the unit's memory.
		/// </summary>
		protected abstract ITranslationMemoryChangeCommitter GetChangeCommitter(ITranslationUnitItem tu);

		public bool HasPendingChanges => _changes.Count > 0;

		public int PendingChangeCount => _changes.Count;

		public bool MaximumPendingChangeCountReached => _changes.Count >= MaximumPendingChangeCount;

		public bool OverwriteMode => _editor.ActiveEditControl == _editor.Source ? _editor.Source.IsOverwriteModeEnabled : _editor.Target.IsOverwriteModeEnabled;

		public bool CurrentTranslationUnitHasPendingChange => CurrentTranslationUnit != null && _changes.ContainsKey(CurrentTranslationUnit.UniqueIdentifier);

		public bool SelectedRowsHavePendingChanges => SelectedTranslationUnits.Any(tu => _changes.ContainsKey(tu.UniqueIdentifier));

		/// <summary>
		/// Whether the unit has a pending edit or deletion.
		/// </summary>
		public TranslationUnitChangeType GetEditStatus(T tu)
		{
			if (!_changes.TryGetValue(tu.UniqueIdentifier, out ChangedTranslationUnit change))
			{
				return TranslationUnitChangeType.None;
			}
			return change.ChangeType == TuChangeType.Delete ? TranslationUnitChangeType.Delete : TranslationUnitChangeType.Edit;
		}

		/// <summary>
		/// The items of the units marked for deletion, in the order of the grid.
		/// </summary>
		protected List<T> GetItemsMarkedForDeletion()
		{
			return TranslationUnits.Where(tu => _changes.TryGetValue(tu.UniqueIdentifier, out ChangedTranslationUnit change) && change.ChangeType == TuChangeType.Delete).ToList();
		}

		public TranslationUnitValidationStatus GetCurrentValidationStatus(T tu)
		{
			return GetCurrentValidationStatus(tu, out IList<string> messages);
		}

		/// <summary>
		/// An edited unit with an empty source or target has errors (the memory takes no such unit).
		/// </summary>
		public TranslationUnitValidationStatus GetCurrentValidationStatus(T tu, out IList<string> messages)
		{
			if (_validationMessages.TryGetValue(tu.UniqueIdentifier, out messages))
			{
				return TranslationUnitValidationStatus.HasErrors;
			}
			messages = new List<string>();
			return TranslationUnitValidationStatus.IsValid;
		}

		public TranslationUnitValidationStatus ValidatePendingChangesOnCurrentPage()
		{
			TranslationUnitValidationStatus status = TranslationUnitValidationStatus.IsValid;
			foreach (T tu in TranslationUnits.Where(tu => GetEditStatus(tu) == TranslationUnitChangeType.Edit))
			{
				if (Validate(tu) != TranslationUnitValidationStatus.IsValid)
				{
					status = TranslationUnitValidationStatus.HasErrors;
				}
			}
			return status;
		}

		/// <summary>
		/// Writes the pending edits, then the deletions, to the units' memories; the changes are no longer pending and the
		/// units deleted leave the grid. Its caller has the edits validated first
		/// (<see cref="ValidatePendingChangesOnCurrentPage"/>) and reports those that are not.
		/// </summary>
		public void CommitChanges()
		{
			if (!HasPendingChanges)
			{
				return;
			}
			List<ChangedTranslationUnit> changes = _changes.Values.ToList();
			foreach (IGrouping<ITranslationMemoryChangeCommitter, ChangedTranslationUnit> edits in changes.Where(c => c.ChangeType == TuChangeType.Edit).GroupBy(c => GetChangeCommitter(c.Tu)))
			{
				edits.Key.CommitEdits(edits.Select(c => c.Tu.MemoryTranslationUnit).ToArray());
			}
			foreach (IGrouping<ITranslationMemoryChangeCommitter, ChangedTranslationUnit> deletes in changes.Where(c => c.ChangeType == TuChangeType.Delete).GroupBy(c => GetChangeCommitter(c.Tu)))
			{
				if (deletes.Key.SupportsDelete)
				{
					deletes.Key.CommitDeletes(deletes.Select(c => c.OriginalMemoryTu).ToArray());
				}
			}
			List<T> remaining = TranslationUnits.Where(tu => GetEditStatus(tu) != TranslationUnitChangeType.Delete).ToList();
			int current = Math.Min(Math.Max(CurrentTranslationUnitIndex, 0), remaining.Count - 1);
			_changes.Clear();
			_validationMessages.Clear();
			ShowTranslationUnits(remaining, null);
			CurrentTranslationUnitIndex = current;
			PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Puts every unit changed back as its memory has it.
		/// </summary>
		public void CancelPendingChanges()
		{
			Discard(TranslationUnits.ToList());
		}

		public void MarkCurrentTranslationUnitForDeletion()
		{
			MarkForDeletion(CurrentTranslationUnit == null ? new List<T>() : new List<T> { CurrentTranslationUnit });
		}

		public void MarkSelectedRowsForDeletion()
		{
			MarkForDeletion(SelectedTranslationUnits);
		}

		public void DiscardChangesToCurrentTranslationUnit()
		{
			Discard(CurrentTranslationUnit == null ? new List<T>() : new List<T> { CurrentTranslationUnit });
		}

		public void DiscardChangesToSelectedRows()
		{
			Discard(SelectedTranslationUnits);
		}

		/// <summary>
		/// Sets the field's value of the unit shown (a null value takes the field's value off it).
		/// </summary>
		public void ChangeFieldValue(TranslationUnitUniqueIdentifier translationUnitId, FieldDefinition field, FieldValue newValue)
		{
			T tu = TranslationUnits.FirstOrDefault(item => item.UniqueIdentifier.Equals(translationUnitId));
			if (tu == null)
			{
				return;
			}
			ChangedTranslationUnit change = GetOrAddEdit(tu);
			change.Tu.MemoryTranslationUnit.FieldValues.Remove(field.Name);
			if (newValue != null)
			{
				FieldValue value = newValue.Duplicate();
				value.Name = field.Name;
				change.Tu.MemoryTranslationUnit.FieldValues.Add(value);
			}
			PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Drops the unit's edit when its text and field values are its memory's again.
		/// </summary>
		public void RemovePendingIfUnchanged(TranslationUnitUniqueIdentifier translationUnitId)
		{
			if (DropIfUnchanged(translationUnitId))
			{
				PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private bool DropIfUnchanged(TranslationUnitUniqueIdentifier translationUnitId)
		{
			return _changes.TryGetValue(translationUnitId, out ChangedTranslationUnit change) && change.ChangeType == TuChangeType.Edit
				&& SameContent(change.Tu.MemoryTranslationUnit, change.OriginalMemoryTu) && _changes.Remove(translationUnitId);
		}

		public bool CanCut => !IsReadOnly && CurrentTranslationUnit != null && !ActiveControl().Selection.IsEmpty;

		public void Cut()
		{
			Copy();
			ReplaceSelection(null);
		}

		public bool CanPaste => !IsReadOnly && CurrentTranslationUnit != null && Clipboard.ContainsText();

		public void Paste()
		{
			ReplaceSelection(Clipboard.GetText());
		}

		#region IEditableWithUndoBuffer

		public void AddCommand(IUndoCommand command) => _document?.UndoBuffer.AddCommand(command);

		public void BeginCompositeCommand(string commandName) => _document?.UndoBuffer.BeginCompositeOperation(commandName);

		public void BeginCompositeCommandExtendingLastCommand(string commandName) => _document?.UndoBuffer.BeginCompositeOperationExtendingLastOperation(commandName);

		public void EndCompositeCommand() => _document?.UndoBuffer.EndCompositeOperation();

		public bool CanUndo => _document != null && _document.UndoBuffer.CanUndo;

		public bool CanRedo => _document != null && _document.UndoBuffer.CanRedo;

		public string UndoOperationName => _document?.UndoBuffer.UndoOperationName;

		public string RedoOperationName => _document?.UndoBuffer.RedoOperationName;

		public int UndoOperationCount => _document == null ? 0 : (int)_document.UndoBuffer.UndoOperationCount;

		public int RedoOperationCount => _document == null ? 0 : (int)_document.UndoBuffer.RedoOperationCount;

		public string[] UndoOperationNames => _document?.UndoBuffer.UndoOperationNames ?? new string[0];

		public string[] RedoOperationNames => _document?.UndoBuffer.RedoOperationNames ?? new string[0];

		public void Undo() => _editor.Undo();

		public void Redo() => _editor.Redo();

		public void UndoMultiple(int count) => _editor.UndoMultiple(count);

		public void RedoMultiple(int count) => _editor.RedoMultiple(count);

		#endregion

		/// <summary>
		/// Shows the units in a new document, whose edits become the units' pending edits.
		/// </summary>
		protected override void ShowTranslationUnits(IList<T> tus, IEditorPreferences editorPreferences)
		{
			if (_document != null)
			{
				_document.ContentChanged -= Document_ContentChanged;
				_document.UndoBuffer.ContentChanged -= UndoBuffer_ContentChanged;
			}
			base.ShowTranslationUnits(tus, editorPreferences);
			_document = _editor.Document;
			_lastRedoCount = 0;
			if (_document != null)
			{
				_document.ContentChanged += Document_ContentChanged;
				_document.UndoBuffer.ContentChanged += UndoBuffer_ContentChanged;
			}
			UndoBufferChanged?.Invoke(this);
		}

		/// <summary>
		/// Adds the column of each unit's edit and validation status.
		/// </summary>
		protected override void AddTranslationUnitInfoColumns(IEditorPreferences editorPreferences)
		{
			_editor.Source.AddColumn(new TranslationUnitEditStatusColumn<T>(this), CustomColumnLocation.LeftOfContent);
			base.AddTranslationUnitInfoColumns(editorPreferences);
		}

		private FrameworkEditControl ActiveControl()
		{
			return CurrentTranslationUnitComponent == TranslationUnitComponent.SourceSegment ? _editor.Source : _editor.Target;
		}

		/// <summary>
		/// Puts the text (nothing for null) in place of the selection of the side with the focus.
		/// </summary>
		private void ReplaceSelection(string text)
		{
			FrameworkEditControl control = ActiveControl();
			IFrameworkDocument document = control.Document;
			var range = new ContentRange(control.Selection);
			range.Normalize();
			document.MoveActiveRange(range);
			using (IDocumentFragment fragment = document.CreateDocumentFragment())
			{
				if (!string.IsNullOrEmpty(text))
				{
					fragment.Add(fragment.NodeFactory.CreateText(text));
				}
				document.Replace(fragment);
			}
		}

		private void Document_ContentChanged(object sender, FrameworkDocumentContentChangedEventArgs e)
		{
			IParagraphUnitContainerNode paragraph = e.AffectedRange?.From?.GetAncestors().OfType<IParagraphUnitContainerNode>().FirstOrDefault();
			T tu = paragraph != null ? GetTranslationUnit(paragraph.ParagraphUnit) : CurrentTranslationUnit;
			if (tu == null)
			{
				return;
			}
			TakeTextEdits(tu);
			PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// An undo or redo changes the document without telling where: the units with a pending edit, and those whose
		/// text in the document is no longer their memory copy's, take their paragraphs' text again.
		/// </summary>
		private void UndoBuffer_ContentChanged(object sender, UndoBufferContentChangedEventArgs e)
		{
			// Only an undo or a redo (or the first edit after one) leaves or has left operations to redo.
			long redoCount = _document?.UndoBuffer.RedoOperationCount ?? 0;
			bool undoOrRedo = redoCount > 0 || _lastRedoCount > 0;
			_lastRedoCount = redoCount;
			if (e.IsDocumentContentChanged && undoOrRedo && !IsReadOnly)
			{
				foreach (T tu in TranslationUnits.Where(item => GetEditStatus(item) == TranslationUnitChangeType.Edit || TextDiffers(item)).ToList())
				{
					TakeTextEdits(tu);
				}
				PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
			}
			UndoBufferChanged?.Invoke(this);
		}

		/// <summary>
		/// The unit's memory copy takes the text of its paragraph: a pending edit, dropped when it is the memory's again
		/// (its callers tell of the change).
		/// </summary>
		private void TakeTextEdits(T tu)
		{
			ChangedTranslationUnit change = GetOrAddEdit(tu);
			change.EditedParagraph = GetParagraphUnit(tu);
			change.UpdateTusWithTextEdits();
			Validate(tu);
			DropIfUnchanged(tu.UniqueIdentifier);
		}

		private bool TextDiffers(T tu)
		{
			FileTypeSupport.Framework.BilingualApi.IParagraphUnit paragraphUnit = GetParagraphUnit(tu);
			TranslationUnit unit = tu.MemoryTranslationUnit;
			var id = new FileTypeSupport.Framework.NativeApi.SegmentId(1);
			return paragraphUnit != null && (PlainText(paragraphUnit.GetSourceSegment(id)) != unit.SourceSegment?.ToPlain()
				|| PlainText(paragraphUnit.GetTargetSegment(id)) != unit.TargetSegment?.ToPlain());
		}

		private static string PlainText(FileTypeSupport.Framework.BilingualApi.ISegment segment)
		{
			return segment == null ? null : LanguagePlatform.TranslationMemoryTools.TUConverter.BuildLinguaSegment(System.Globalization.CultureInfo.InvariantCulture, segment, false).ToPlain();
		}

		private ChangedTranslationUnit GetOrAddEdit(T tu)
		{
			if (IsReadOnly)
			{
				throw new InvalidOperationException(StringResources.AbstractSpotEditableTranslationMemoryControl_ProviderIsReadOnly);
			}
			if (!_changes.TryGetValue(tu.UniqueIdentifier, out ChangedTranslationUnit change))
			{
				change = new ChangedTranslationUnit(TuChangeType.Edit, tu, tu.MemoryTranslationUnit.Duplicate(), null);
				_changes[tu.UniqueIdentifier] = change;
			}
			return change;
		}

		private void MarkForDeletion(IList<T> tus)
		{
			if (tus.Count == 0)
			{
				return;
			}
			foreach (T tu in tus)
			{
				GetOrAddEdit(tu).ChangeType = TuChangeType.Delete;
			}
			RedrawRows();
			PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Gives the units their memory's copies back and shows them again as they were.
		/// </summary>
		private void Discard(IList<T> tus)
		{
			bool changed = false;
			foreach (T tu in tus)
			{
				if (_changes.TryGetValue(tu.UniqueIdentifier, out ChangedTranslationUnit change))
				{
					tu.MemoryTranslationUnit = change.OriginalMemoryTu;
					_changes.Remove(tu.UniqueIdentifier);
					_validationMessages.Remove(tu.UniqueIdentifier);
					changed = true;
				}
			}
			if (!changed)
			{
				return;
			}
			int current = CurrentTranslationUnitIndex;
			ShowTranslationUnits(TranslationUnits.ToList(), null);
			CurrentTranslationUnitIndex = current;
			PendingChangeListChanged?.Invoke(this, EventArgs.Empty);
		}

		private TranslationUnitValidationStatus Validate(T tu)
		{
			TranslationUnit unit = tu.MemoryTranslationUnit;
			bool wasValid = !_validationMessages.ContainsKey(tu.UniqueIdentifier);
			var messages = new List<string>();
			if (unit.SourceSegment == null || unit.SourceSegment.IsEmpty)
			{
				messages.Add(StringResources.AbstractGridEditableTranslationMemoryControl_EmptySource);
			}
			if (unit.TargetSegment == null || unit.TargetSegment.IsEmpty)
			{
				messages.Add(StringResources.AbstractGridEditableTranslationMemoryControl_EmptyTarget);
			}
			if (messages.Count > 0)
			{
				_validationMessages[tu.UniqueIdentifier] = messages;
			}
			else
			{
				_validationMessages.Remove(tu.UniqueIdentifier);
			}
			if (wasValid != (messages.Count == 0))
			{
				ValidationStatusChanged?.Invoke(this, new ValidationStatusChangedEventArgs<T>(tu, messages.Count == 0));
			}
			return messages.Count == 0 ? TranslationUnitValidationStatus.IsValid : TranslationUnitValidationStatus.HasErrors;
		}

		private void RedrawRows()
		{
			_editor.Source.Redraw();
			_editor.Target.Redraw();
		}

		private static bool SameContent(TranslationUnit a, TranslationUnit b)
		{
			return Equals(a.SourceSegment, b.SourceSegment) && Equals(a.TargetSegment, b.TargetSegment)
				&& a.FieldValues.Count == b.FieldValues.Count
				&& a.FieldValues.All(value => Equals(value, b.FieldValues[value.Name]));
		}
	}
}
