/*
 * Holds a fixed, ordered set of display descriptors for batch edit actions: search/replace, change
 * field value, delete field value and delete tags. The two field-based descriptors are also kept
 * in their own fields so that SetFields can push the same field collection into both.
 * GetDisplayInfo scans the list in insertion order, so the order of the Add calls in the
 * constructor decides which descriptor wins when several could accept an action.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	class AvailableEditActionDisplayInfos
	{
		private readonly List<IEditActionDisplayInfo> _displayInfoList;
		readonly ChangeFieldValueEditActionDisplayInfo _changeFieldValueInfo;
		private readonly DeleteFieldValueEditActionDisplayInfo _deleteFieldValueDisplayInfo;

		public AvailableEditActionDisplayInfos()
		{
			_displayInfoList = new List<IEditActionDisplayInfo>();

			_displayInfoList.Add(new SearchReplaceEditActionDisplayInfo());

			_changeFieldValueInfo = new ChangeFieldValueEditActionDisplayInfo();
			_displayInfoList.Add(_changeFieldValueInfo);

			_deleteFieldValueDisplayInfo = new DeleteFieldValueEditActionDisplayInfo();
			_displayInfoList.Add(_deleteFieldValueDisplayInfo);

			_displayInfoList.Add(new DeleteTagsEditActionDisplayInfo());
		}

		public IList<IEditActionDisplayInfo> DisplayInfoList
		{
			// Wraps the live list without copying it, so callers can read it but cannot add or
			// remove descriptors.
			get { return _displayInfoList.AsReadOnly(); }
		}


		/// <summary>
		/// Both descriptors receive the same collection reference, not separate copies.
		/// </summary>
		public void SetFields(ICollection<FieldDefinition> value) {
			_changeFieldValueInfo.Fields = value;
			_deleteFieldValueDisplayInfo.Fields = value;
		}

		public IEditActionDisplayInfo GetDisplayInfo(EditAction editAction) {
			foreach (var di in _displayInfoList) {
				if (di.IsCompatible(editAction)) {
					return di;
				}
			}
			// No descriptor accepted the action, so callers must handle a null result.
			return null;
		}
	}
}
