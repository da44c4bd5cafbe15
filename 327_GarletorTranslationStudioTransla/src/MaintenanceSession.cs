using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// One language direction of a memory opened for maintenance: its units searched page by page (through the
	/// direction's current filter) by a <see cref="RegularTmSearcher"/>, the page shown in a grid
	/// (<see cref="MaintenanceSessionControl"/>). Edits and deletions are kept in a pending change list until
	/// <see cref="CommitChanges"/> writes them to the memory through 318's change committer.
	/// </summary>
	internal class MaintenanceSession : IMaintenanceSession, ISearchResultsDisplayer, IDisposable
	{
		private readonly RegularTmSearcher _searcher;
		private readonly ITranslationMemoryChangeCommitter _changeCommitter;
		// The units of the page shown, in their order.
		private readonly List<TranslationUnitItem> _page = new List<TranslationUnitItem>();
		// Edited units (their edited copies) and units marked for deletion, by unit, until committed or discarded.
		private readonly Dictionary<TranslationUnitUniqueIdentifier, TranslationUnit> _pendingEdits = new Dictionary<TranslationUnitUniqueIdentifier, TranslationUnit>();
		private readonly Dictionary<TranslationUnitUniqueIdentifier, TranslationUnit> _pendingDeletions = new Dictionary<TranslationUnitUniqueIdentifier, TranslationUnit>();
		private readonly List<int> _selectedRows = new List<int>();
		private int _activeRow = -1;
		private MaintenanceSessionControl _control;
		private bool _closed;

		public MaintenanceSession(ITranslationMemoryLanguageDirectionManagementObject tmLanguageDirectionManagementObject, int pageSize)
		{
			TmLanguageDirectionManagementObject = tmLanguageDirectionManagementObject;
			_searcher = new RegularTmSearcher(tmLanguageDirectionManagementObject, this,
				StudioPluginManager.Resolve<IEventAggregator>(), GlobalServices.Context.GetService<IJobService>())
			{
				MaxPageCount = pageSize
			};
			_changeCommitter = new TranslationMemoryChangeCommitter(tmLanguageDirectionManagementObject.LanguageDirection);
		}

		public event MaintenanceSessionEventHandler PendingChangeListChanged;

		public event MaintenanceSessionEventHandler ActiveTranslationUnitChanged;

		public event MaintenanceSessionEventHandler SelectedRowsChanged;

		/// <summary>
		/// Never raised: the grid edits in insert mode only.
		/// </summary>
		public event MaintenanceSessionEventHandler OverwriteModeChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// Raised when a page of units has been found and shown.
		/// </summary>
		public event MaintenanceSessionEventHandler PageChanged;

		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirectionManagementObject { get; }

		public bool IsReadOnly => TmLanguageDirectionManagementObject.TranslationMemory.IsReadOnly;

		public bool HasPendingChanges => _pendingEdits.Count > 0 || _pendingDeletions.Count > 0;

		public bool HasFilterApplied => TmLanguageDirectionManagementObject.CurrentFilter?.Expression != null;

		public bool IsFirstPage => _searcher.IsFirstPage;

		public bool IsLastPage => _searcher.IsLastPage;

		public bool OverwriteMode => false;

		/// <summary>
		/// The active row's unit as edited (its pending copy when it has one).
		/// </summary>
		public TranslationUnit ActiveTranslationUnit => _activeRow < 0 ? null : Current(_page[_activeRow]);

		public bool ActiveTranslationUnitHasPendingChange => _activeRow >= 0 && IsPending(_page[_activeRow].UniqueIdentifier);

		public bool SelectedRowsHavePendingChanges => _selectedRows.Any(row => IsPending(_page[row].UniqueIdentifier));

		public IEnumerable<TranslationUnit> TranslationUnitsMarkedForDeletion => _pendingDeletions.Values;

		/// <summary>
		/// Whether the page's row has an edit not committed yet.
		/// </summary>
		public bool RowHasPendingEdit(int row) => _pendingEdits.ContainsKey(_page[row].UniqueIdentifier);

		/// <summary>
		/// Whether the page's row is marked for deletion.
		/// </summary>
		public bool RowIsMarkedForDeletion(int row) => _pendingDeletions.ContainsKey(_page[row].UniqueIdentifier);

		public bool HasSelectedRows()
		{
			return _selectedRows.Count > 0;
		}

		/// <summary>
		/// The units of the page shown, as edited.
		/// </summary>
		public List<TranslationUnit> GetActivePageTranslationUnits()
		{
			return _page.Select(Current).ToList();
		}

		/// <summary>
		/// Searches the direction's units through its current filter from the start; the first page is shown when
		/// the search job ends.
		/// </summary>
		public void SearchFirstPage()
		{
			_searcher.Filter = TmLanguageDirectionManagementObject.CurrentFilter?.Expression;
			_searcher.SearchFirstPage();
		}

		/// <summary>
		/// With checkPendingChanges, a session with changes not committed tells the user so and stays on its page.
		/// </summary>
		public void SearchFirstPage(bool checkPendingChanges)
		{
			if (CanLeavePage(checkPendingChanges))
			{
				SearchFirstPage();
			}
		}

		public void SearchNextPage(bool checkPendingChanges)
		{
			if (CanLeavePage(checkPendingChanges))
			{
				_searcher.SearchNextPage();
			}
		}

		public void SearchPreviousPage(bool checkPendingChanges)
		{
			if (CanLeavePage(checkPendingChanges))
			{
				_searcher.SearchPreviousPage();
			}
		}

		public void SearchLastPage()
		{
			_searcher.SearchLastPage();
		}

		/// <summary>
		/// Makes the row the active one and the only one selected; -1 leaves none.
		/// </summary>
		public void SelectRow(int rowIndex)
		{
			if (rowIndex < -1 || rowIndex >= _page.Count)
			{
				throw new ArgumentOutOfRangeException(nameof(rowIndex));
			}
			_selectedRows.Clear();
			if (rowIndex >= 0)
			{
				_selectedRows.Add(rowIndex);
			}
			SetActiveRow(rowIndex);
			SelectedRowsChanged?.Invoke(this);
		}

		/// <summary>
		/// Selects the rows (the grid's multiple selection); the active row stays.
		/// </summary>
		public void SelectRows(IEnumerable<int> rowIndexes)
		{
			_selectedRows.Clear();
			_selectedRows.AddRange(rowIndexes.Where(row => row >= 0 && row < _page.Count).Distinct());
			SelectedRowsChanged?.Invoke(this);
		}

		public void SetActiveTranslationUnitSource(string newText)
		{
			EditActiveTranslationUnit(tu => tu.SourceSegment = NewSegment(tu.SourceSegment, newText));
		}

		public void SetActiveTranslationUnitTarget(string newText)
		{
			EditActiveTranslationUnit(tu => tu.TargetSegment = NewSegment(tu.TargetSegment, newText));
		}

		/// <summary>
		/// Sets the field's value of the unit on the page (a null value takes the field's value off it).
		/// </summary>
		public void ChangeFieldValue(TranslationUnitUniqueIdentifier translationUnitId, FieldDefinition field, FieldValue fieldValue)
		{
			TranslationUnitItem item = Find(translationUnitId);
			if (item == null)
			{
				return;
			}
			Edit(item, tu =>
			{
				tu.FieldValues.Remove(field.Name);
				if (fieldValue != null)
				{
					FieldValue value = fieldValue.Duplicate();
					value.Name = field.Name;
					tu.FieldValues.Add(value);
				}
			});
		}

		/// <summary>
		/// Drops the unit's edit when its text and field values are the memory's again.
		/// </summary>
		public void RemovePendingIfUnchanged(TranslationUnitUniqueIdentifier translationUnitId)
		{
			TranslationUnitItem item = Find(translationUnitId);
			if (item == null || !_pendingEdits.TryGetValue(translationUnitId, out TranslationUnit edited) || !SameContent(edited, item.MemoryTranslationUnit))
			{
				return;
			}
			_pendingEdits.Remove(translationUnitId);
			PendingChangeListChanged?.Invoke(this);
		}

		/// <summary>
		/// Marks the selected rows' units for deletion.
		/// </summary>
		public void DeleteSelectedRows()
		{
			MarkForDeletion(_selectedRows.Select(row => _page[row]));
		}

		public void DeleteActiveTranslationUnit()
		{
			if (_activeRow >= 0)
			{
				MarkForDeletion(new[] { _page[_activeRow] });
			}
		}

		public void DiscardChangesToActiveTranslationUnit()
		{
			if (_activeRow >= 0)
			{
				Discard(new[] { _page[_activeRow] });
			}
		}

		public void DiscardChangesToSelectedRows()
		{
			Discard(_selectedRows.Select(row => _page[row]));
		}

		/// <summary>
		/// Drops every pending edit and deletion.
		/// </summary>
		public void CancelPendingChanges()
		{
			if (!HasPendingChanges)
			{
				return;
			}
			_pendingEdits.Clear();
			_pendingDeletions.Clear();
			PendingChangeListChanged?.Invoke(this);
			_control?.ShowPage();
		}

		/// <summary>
		/// Writes the pending edits, then the deletions, to the memory and empties the pending change list; the page's
		/// units are the memory's as written.
		/// </summary>
		public void CommitChanges()
		{
			if (!HasPendingChanges)
			{
				return;
			}
			TranslationUnit[] edits = _pendingEdits.Where(p => !_pendingDeletions.ContainsKey(p.Key)).Select(p => p.Value).ToArray();
			_changeCommitter.CommitEdits(edits);
			if (_changeCommitter.SupportsDelete)
			{
				_changeCommitter.CommitDeletes(_pendingDeletions.Values.ToArray());
			}
			foreach (TranslationUnitItem item in _page)
			{
				if (_pendingEdits.TryGetValue(item.UniqueIdentifier, out TranslationUnit edited))
				{
					item.MemoryTranslationUnit = edited;
				}
			}
			_page.RemoveAll(item => _pendingDeletions.ContainsKey(item.UniqueIdentifier));
			_pendingEdits.Clear();
			_pendingDeletions.Clear();
			_selectedRows.Clear();
			SetActiveRow(_page.Count == 0 ? -1 : Math.Min(Math.Max(_activeRow, 0), _page.Count - 1));
			PendingChangeListChanged?.Invoke(this);
			_control?.ShowPage();
		}

		public IInternalUIControl GetControl()
		{
			return _control ?? (_control = new MaintenanceSessionControl(this));
		}

		/// <summary>
		/// Shows the page the search found: the units, none selected, the first active. Units with a pending change
		/// show as edited.
		/// </summary>
		public bool DisplaySearchResults(TranslationUnit[] tus, bool isInitialSearch)
		{
			if (_closed)
			{
				// A search that ends after the session was closed has no page to show.
				return false;
			}
			string uri = TmLanguageDirectionManagementObject.TranslationMemory.Uri.AbsoluteUri;
			foreach (TranslationUnitItem item in _page)
			{
				item.Dispose();
			}
			_page.Clear();
			_page.AddRange(tus.Select(tu => new TranslationUnitItem(tu, uri)));
			_selectedRows.Clear();
			SetActiveRow(_page.Count > 0 ? 0 : -1);
			_control?.ShowPage();
			PageChanged?.Invoke(this);
			return true;
		}

		public void ShowError(Exception exception)
		{
			if (_closed)
			{
				return;
			}
			GlobalServices.MessageService.ShowError(exception.Message);
		}

		public void Dispose()
		{
			_closed = true;
			_control?.Dispose();
			_control = null;
		}

		private bool CanLeavePage(bool checkPendingChanges)
		{
			if (checkPendingChanges && HasPendingChanges)
			{
				GlobalServices.MessageService.ShowInformation(StringResources.Maintenance_CannotPerformAction_PendingChanges);
				return false;
			}
			return true;
		}

		private TranslationUnit Current(TranslationUnitItem item)
		{
			return _pendingEdits.TryGetValue(item.UniqueIdentifier, out TranslationUnit edited) ? edited : item.MemoryTranslationUnit;
		}

		private bool IsPending(TranslationUnitUniqueIdentifier translationUnitId)
		{
			return _pendingEdits.ContainsKey(translationUnitId) || _pendingDeletions.ContainsKey(translationUnitId);
		}

		private TranslationUnitItem Find(TranslationUnitUniqueIdentifier translationUnitId)
		{
			return _page.FirstOrDefault(item => item.UniqueIdentifier.Equals(translationUnitId));
		}

		private void SetActiveRow(int row)
		{
			if (row == _activeRow)
			{
				return;
			}
			_activeRow = row;
			ActiveTranslationUnitChanged?.Invoke(this);
		}

		private void EditActiveTranslationUnit(Action<TranslationUnit> edit)
		{
			if (_activeRow < 0)
			{
				throw new InvalidOperationException("No translation unit is active.");
			}
			Edit(_page[_activeRow], edit);
		}

		/// <summary>
		/// Edits the unit's pending copy (made from the memory's unit on the first edit).
		/// </summary>
		private void Edit(TranslationUnitItem item, Action<TranslationUnit> edit)
		{
			if (IsReadOnly)
			{
				throw new InvalidOperationException(StringResources.TranslationProviderReadOnly);
			}
			if (!_pendingEdits.TryGetValue(item.UniqueIdentifier, out TranslationUnit edited))
			{
				edited = item.MemoryTranslationUnit.Duplicate();
				_pendingEdits[item.UniqueIdentifier] = edited;
			}
			edit(edited);
			PendingChangeListChanged?.Invoke(this);
		}

		private void MarkForDeletion(IEnumerable<TranslationUnitItem> items)
		{
			if (IsReadOnly)
			{
				throw new InvalidOperationException(StringResources.TranslationProviderReadOnly);
			}
			bool changed = false;
			foreach (TranslationUnitItem item in items.ToList())
			{
				if (!_pendingDeletions.ContainsKey(item.UniqueIdentifier))
				{
					_pendingDeletions[item.UniqueIdentifier] = item.MemoryTranslationUnit;
					changed = true;
				}
			}
			if (changed)
			{
				PendingChangeListChanged?.Invoke(this);
				_control?.ShowPage();
			}
		}

		private void Discard(IEnumerable<TranslationUnitItem> items)
		{
			bool changed = false;
			foreach (TranslationUnitItem item in items.ToList())
			{
				changed |= _pendingEdits.Remove(item.UniqueIdentifier);
				changed |= _pendingDeletions.Remove(item.UniqueIdentifier);
			}
			if (changed)
			{
				PendingChangeListChanged?.Invoke(this);
				_control?.ShowPage();
			}
		}

		private static Garletor.LanguagePlatform.Core.Segment NewSegment(Garletor.LanguagePlatform.Core.Segment old, string text)
		{
			var segment = new Garletor.LanguagePlatform.Core.Segment(old.Culture);
			segment.Add(text);
			return segment;
		}

		private static bool SameContent(TranslationUnit a, TranslationUnit b)
		{
			return Equals(a.SourceSegment, b.SourceSegment) && Equals(a.TargetSegment, b.TargetSegment)
				&& a.FieldValues.Count == b.FieldValues.Count
				&& a.FieldValues.All(value => Equals(value, b.FieldValues[value.Name]));
		}
	}
}
