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
	/// direction's current filter) by a <see cref="RegularTmSearcher"/>, the page shown in the editor-based grid
	/// (<see cref="MaintenanceTranslationMemoryControl"/>), where units are edited in place. Edits and deletions are the
	/// grid's pending changes until <see cref="CommitChanges"/> writes them to the memory through its change committer.
	/// </summary>
	internal class MaintenanceSession : IMaintenanceSession, ISearchResultsDisplayer, IDisposable
	{
		private readonly RegularTmSearcher _searcher;
		private readonly MaintenanceTranslationMemoryControl _control;
		private bool _closed;

		public MaintenanceSession(ITranslationMemoryLanguageDirectionManagementObject tmLanguageDirectionManagementObject, int pageSize)
		{
			TmLanguageDirectionManagementObject = tmLanguageDirectionManagementObject;
			_searcher = new RegularTmSearcher(tmLanguageDirectionManagementObject, this,
				StudioPluginManager.Resolve<IEventAggregator>(), GlobalServices.Context.GetService<IJobService>())
			{
				MaxPageCount = pageSize
			};
			_control = new MaintenanceTranslationMemoryControl(tmLanguageDirectionManagementObject.LanguageDirection, new DocumentRowUpdater())
			{
				IsReadOnly = IsReadOnly
			};
			_control.PendingChangeListChanged += (sender, e) => PendingChangeListChanged?.Invoke(this);
			_control.CurrentTranslationUnitChanged += (sender, e) => ActiveTranslationUnitChanged?.Invoke(this);
			_control.SelectionChanged += (sender, e) => SelectedRowsChanged?.Invoke(this);
			_control.OverwriteModeChanged += (sender, e) => OverwriteModeChanged?.Invoke(this);
		}

		public event MaintenanceSessionEventHandler PendingChangeListChanged;

		public event MaintenanceSessionEventHandler ActiveTranslationUnitChanged;

		public event MaintenanceSessionEventHandler SelectedRowsChanged;

		public event MaintenanceSessionEventHandler OverwriteModeChanged;

		/// <summary>
		/// Raised when a page of units has been found and shown.
		/// </summary>
		public event MaintenanceSessionEventHandler PageChanged;

		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirectionManagementObject { get; }

		public bool IsReadOnly => TmLanguageDirectionManagementObject.TranslationMemory.IsReadOnly;

		public bool HasPendingChanges => _control.HasPendingChanges;

		public bool HasFilterApplied => TmLanguageDirectionManagementObject.CurrentFilter?.Expression != null;

		public bool IsFirstPage => _searcher.IsFirstPage;

		public bool IsLastPage => _searcher.IsLastPage;

		public bool OverwriteMode => _control.OverwriteMode;

		/// <summary>
		/// The active row's unit as edited.
		/// </summary>
		public TranslationUnit ActiveTranslationUnit => _control.CurrentTranslationUnit?.MemoryTranslationUnit;

		public bool ActiveTranslationUnitHasPendingChange => _control.CurrentTranslationUnitHasPendingChange;

		public bool SelectedRowsHavePendingChanges => _control.SelectedRowsHavePendingChanges;

		public IEnumerable<TranslationUnit> TranslationUnitsMarkedForDeletion => _control.GetTranslationUnitsMarkedForDeletion();

		public bool HasSelectedRows()
		{
			return _control.SelectedTranslationUnits.Count > 0;
		}

		/// <summary>
		/// The units of the page shown, as edited.
		/// </summary>
		public List<TranslationUnit> GetActivePageTranslationUnits()
		{
			return _control.TranslationUnits.Select(item => item.MemoryTranslationUnit).ToList();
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
		/// Makes the row the active one (the grid's current unit); -1 leaves none.
		/// </summary>
		public void SelectRow(int rowIndex)
		{
			if (rowIndex < -1 || rowIndex >= _control.TranslationUnits.Count)
			{
				throw new ArgumentOutOfRangeException(nameof(rowIndex));
			}
			_control.SideBySideEditor.Target.ClearAllRowSelections();
			_control.CurrentTranslationUnitIndex = rowIndex;
			SelectedRowsChanged?.Invoke(this);
		}

		/// <summary>
		/// Writes the text into the active unit's source row of the grid: the unit's pending edit.
		/// </summary>
		public void SetActiveTranslationUnitSource(string newText)
		{
			CheckCanEditActiveTranslationUnit();
			_control.SetActiveTranslationUnitSource(newText);
		}

		public void SetActiveTranslationUnitTarget(string newText)
		{
			CheckCanEditActiveTranslationUnit();
			_control.SetActiveTranslationUnitTarget(newText);
		}

		/// <summary>
		/// Sets the field's value of the unit on the page (a null value takes the field's value off it).
		/// </summary>
		public void ChangeFieldValue(TranslationUnitUniqueIdentifier translationUnitId, FieldDefinition field, FieldValue fieldValue)
		{
			_control.ChangeFieldValue(translationUnitId, field, fieldValue);
		}

		public void RemovePendingIfUnchanged(TranslationUnitUniqueIdentifier translationUnitId)
		{
			_control.RemovePendingIfUnchanged(translationUnitId);
		}

		/// <summary>
		/// Marks the selected rows' units for deletion.
		/// </summary>
		public void DeleteSelectedRows()
		{
			_control.MarkSelectedRowsForDeletion();
		}

		public void DeleteActiveTranslationUnit()
		{
			_control.MarkCurrentTranslationUnitForDeletion();
		}

		public void DiscardChangesToActiveTranslationUnit()
		{
			_control.DiscardChangesToCurrentTranslationUnit();
		}

		public void DiscardChangesToSelectedRows()
		{
			_control.DiscardChangesToSelectedRows();
		}

		/// <summary>
		/// Drops every pending edit and deletion.
		/// </summary>
		public void CancelPendingChanges()
		{
			_control.CancelPendingChanges();
		}

		/// <summary>
		/// Writes the pending edits, then the deletions, to the memory; an edit the memory can't take (an empty
		/// segment) is reported and nothing is written.
		/// </summary>
		public void CommitChanges()
		{
			if (_control.HasPendingChanges && _control.ValidatePendingChangesOnCurrentPage() == TranslationUnitValidationStatus.HasErrors)
			{
				GlobalServices.MessageService.ShowError(StringResources.Maintenance_CannotCommit_InvalidChanges);
				return;
			}
			_control.CommitChanges();
		}

		public IInternalUIControl GetControl()
		{
			return _control;
		}

		/// <summary>
		/// Shows the page the search found, the first unit active.
		/// </summary>
		public bool DisplaySearchResults(TranslationUnit[] tus, bool isInitialSearch)
		{
			if (_closed)
			{
				// A search that ends after the session was closed has no page to show.
				return false;
			}
			string uri = TmLanguageDirectionManagementObject.TranslationMemory.Uri.AbsoluteUri;
			List<TranslationUnitItem> previous = _control.TranslationUnits.ToList();
			_control.SetTranslationUnits(tus.Select(tu => new TranslationUnitItem(tu, uri)).ToList(), null);
			foreach (TranslationUnitItem item in previous)
			{
				item.Dispose();
			}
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
			_control.Dispose();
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

		private void CheckCanEditActiveTranslationUnit()
		{
			if (IsReadOnly)
			{
				throw new InvalidOperationException(StringResources.TranslationProviderReadOnly);
			}
			if (_control.CurrentTranslationUnit == null)
			{
				throw new InvalidOperationException("No translation unit is active.");
			}
		}
	}
}
