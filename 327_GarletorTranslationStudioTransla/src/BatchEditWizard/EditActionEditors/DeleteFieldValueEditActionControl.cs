using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	/// <summary>
	/// The memory's fields as a checked list: the fields checked are those whose values the action deletes.
	/// </summary>
	public class DeleteFieldValueEditActionControl : UserControl
	{
		private readonly CheckedListBox _fieldsListBox;
		private ICollection<FieldDefinition> _fields;
		private EditActionDeleteFieldValue _editAction = new EditActionDeleteFieldValue();

		public DeleteFieldValueEditActionControl()
		{
			_fieldsListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			Controls.Add(_fieldsListBox);
		}

		public ICollection<FieldDefinition> Fields
		{
			get { return _fields; }
			set
			{
				_fields = value;
				_fieldsListBox.Items.Clear();
				foreach (FieldDefinition definition in value ?? new FieldDefinition[0])
				{
					_fieldsListBox.Items.Add(definition.Name);
				}
				ShowFieldNames();
			}
		}

		/// <summary>
		/// The action with the names of the fields checked; setting it checks the fields it names.
		/// </summary>
		public EditActionDeleteFieldValue EditAction
		{
			get
			{
				_editAction.FieldNames = _fieldsListBox.CheckedItems.Cast<string>().ToList();
				return _editAction;
			}
			set
			{
				_editAction = value ?? new EditActionDeleteFieldValue();
				ShowFieldNames();
			}
		}

		/// <summary>At least one field is to be checked.</summary>
		public bool ValidateInput()
		{
			if (_fieldsListBox.CheckedItems.Count == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.DeleteFieldValueEditActionControl_NoFieldChecked);
				return false;
			}
			return true;
		}

		private void ShowFieldNames()
		{
			IList<string> names = _editAction.FieldNames ?? new List<string>();
			for (int i = 0; i < _fieldsListBox.Items.Count; i++)
			{
				_fieldsListBox.SetItemChecked(i, names.Contains((string)_fieldsListBox.Items[i]));
			}
		}
	}
}
