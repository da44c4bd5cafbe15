/*
 * An undoable edit that sets one field of one translation unit through a maintenance session,
 * keeping both the earlier and the new value so that Do and Redo write the new one and Undo writes
 * the old one back.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	class ChangeFieldValueCommand : ICollectiveUndoCommand
	{
		// Fields
		private readonly IMaintenanceSession	_maintenanceSession;
		private readonly TranslationUnitUniqueIdentifier	_translationUnitId;
		private readonly FieldDefinition				_field;
		private readonly FieldValue				_oldFieldValue;
		private readonly FieldValue				_newFieldValue;

		// Constructor
		public ChangeFieldValueCommand(IMaintenanceSession maintenanceSession, TranslationUnitUniqueIdentifier translationUnitId, 
			FieldDefinition field, FieldValue oldFieldValue, FieldValue newFieldValue)
		{
			_maintenanceSession = maintenanceSession;
			_translationUnitId = translationUnitId;
			_field = field;
			_oldFieldValue = oldFieldValue;
			_newFieldValue = newFieldValue;
		}

		// Command Implementation
		public void Do()
		{
			_maintenanceSession.ChangeFieldValue(_translationUnitId, _field, _newFieldValue);
		}
			
		public void Undo()
		{
			_maintenanceSession.ChangeFieldValue(_translationUnitId, _field, _oldFieldValue);
			// This runs after the old value is written back, so the session sees the restored
			// field when it checks whether the unit's pending change can be removed.
			_maintenanceSession.RemovePendingIfUnchanged(_translationUnitId);
		}
			
		public void Redo()
		{
			// Redo repeats Do exactly and sets the new value again, with no pending-change check.
			Do();
		}

		// Properties
		public string Name
		{
			get
			{
				return StringResources.ChangeFieldValueCommand_Name;
			}
		}

		/// <summary>
		/// Do, Undo and Redo never read this flag; it only holds whatever value the creator of the
		/// command assigns.
		/// </summary>
		public bool IsSource { get; set; }
	}
}
