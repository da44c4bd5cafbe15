using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public delegate void MaintenanceSessionEventHandler(IMaintenanceSession session);
	/// <summary>
	/// A handler sets cancel to true to stop the session action.
	/// </summary>
	public delegate void MaintenanceSessionCancelEventHandler(IMaintenanceSession session, ref bool cancel);

	/// <summary>
	/// A maintenance session: one language direction of a memory opened in the manager, searched page by
	/// page, whose edits are kept in a pending change list until they are saved.
	/// </summary>
	public interface IMaintenanceSession
	{
		event MaintenanceSessionEventHandler PendingChangeListChanged;

		event MaintenanceSessionEventHandler ActiveTranslationUnitChanged;

		event MaintenanceSessionEventHandler SelectedRowsChanged;

		event MaintenanceSessionEventHandler OverwriteModeChanged;

		ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirectionManagementObject { get; }

		bool IsReadOnly { get; }

		bool HasPendingChanges { get; }

		bool HasFilterApplied { get; }

		bool IsFirstPage { get; }

		bool IsLastPage { get; }

		bool OverwriteMode { get; }

		TranslationUnit ActiveTranslationUnit { get; }

		bool ActiveTranslationUnitHasPendingChange { get; }

		bool SelectedRowsHavePendingChanges { get; }

		IEnumerable<TranslationUnit> TranslationUnitsMarkedForDeletion { get; }

		bool HasSelectedRows();

		List<TranslationUnit> GetActivePageTranslationUnits();

		void SearchFirstPage();

		/// <summary>
		/// With checkPendingChanges, a session with changes not committed stays on its page.
		/// </summary>
		void SearchFirstPage(bool checkPendingChanges);

		void SearchNextPage(bool checkPendingChanges);

		void SearchPreviousPage(bool checkPendingChanges);

		void SearchLastPage();

		void SelectRow(int rowIndex);

		void SetActiveTranslationUnitSource(string newText);

		void SetActiveTranslationUnitTarget(string newText);

		void ChangeFieldValue(TranslationUnitUniqueIdentifier translationUnitId, FieldDefinition field, FieldValue fieldValue);

		/// <summary>
		/// Drops the unit from the pending change list when it no longer differs from the memory's copy.
		/// </summary>
		void RemovePendingIfUnchanged(TranslationUnitUniqueIdentifier translationUnitId);

		void DeleteSelectedRows();

		void DeleteActiveTranslationUnit();

		void DiscardChangesToActiveTranslationUnit();

		void DiscardChangesToSelectedRows();

		IInternalUIControl GetControl();
	}
}
