/*
 * Declares a translation memory grid control that collects edits as pending changes before
 * committing them, on top of the base control and its undo buffer. Changes come from cut and
 * paste, field value changes, and marking the current unit or the selected rows for deletion. They
 * can be validated for the current page, discarded for one unit or for the selection, cancelled
 * together or committed. Events signal changes to the pending list, the validation status and the
 * overwrite mode.
 */
using Garletor.TranslationStudio.Api.Common;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.LanguagePlatform.Core;
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public interface IGridEditableTranslationMemoryControl<T> : ITranslationMemoryControl<T>, IEditableWithUndoBuffer
        where T : class, ITranslationUnitItem
    {
         event EventHandler PendingChangeListChanged;
         event EventHandler<ValidationStatusChangedEventArgs<T>> ValidationStatusChanged;
         event EventHandler OverwriteModeChanged;

         bool CanPaste { get; }
         void Paste();

         bool CanCut { get; }
         void Cut();

         bool HasPendingChanges { get; }
         int PendingChangeCount { get; }
         bool MaximumPendingChangeCountReached { get; }
         bool OverwriteMode { get; } 

         void CancelPendingChanges();
         TranslationUnitValidationStatus ValidatePendingChangesOnCurrentPage();
         void CommitChanges();

         void MarkCurrentTranslationUnitForDeletion();
         void MarkSelectedRowsForDeletion();

         bool CurrentTranslationUnitHasPendingChange { get; }
         bool SelectedRowsHavePendingChanges { get; }
         void DiscardChangesToCurrentTranslationUnit();
         void DiscardChangesToSelectedRows();

         /// <summary>
         /// Field changes are addressed by translation unit id, not by grid row.
         /// </summary>
         void ChangeFieldValue(TranslationUnitUniqueIdentifier translationUnitId, Garletor.LanguagePlatform.TranslationMemoryApi.FieldDefinition field, FieldValue newValue);
         void RemovePendingIfUnchanged(TranslationUnitUniqueIdentifier translationUnitId);

         IRetargetableActionHandler CutActionHandler { get; }
         IRetargetableActionHandler PasteActionHandler { get; }

         /// <summary>
         /// Undo and redo handlers carry popups, unlike the cut and paste handlers.
         /// </summary>
         IRetargetableActionHandlerWithPopup UndoActionHandler { get; }
         IRetargetableActionHandlerWithPopup RedoActionHandler { get; }
    }
}
