/*
 * A dialog that edits which tags a delete-tags action removes, picked from a fixed list. The combo
 * box items are added in the order of Actions, so a combo index is also an index into Actions, and
 * both the getter and the setter rely on this.
 */
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	/// <summary>
	/// Edits a deletion of tags: all of them, all but the text placeholders, the text placeholders alone, or the
	/// standalone or the paired tags alone.
	/// </summary>
	internal class DeleteTagsEditActionForm : EditActionForm
	{
		/// <summary>
		/// The order here is the combo box order; reordering it changes which action each row
		/// stands for.
		/// </summary>
		private static readonly DeleteTagsAction[] Actions =
		{
			DeleteTagsAction.DeleteAll, DeleteTagsAction.KeepTextPlaceholders, DeleteTagsAction.DeleteTextPlaceholders,
			DeleteTagsAction.DeleteStandaloneTags, DeleteTagsAction.DeletePairedTags
		};

		private readonly ComboBox _actionComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

		public DeleteTagsEditActionForm()
			: base(StringResources.DeleteTagsEditActionDisplayInfo_TypeDisplayName)
		{
			foreach (DeleteTagsAction action in Actions)
			{
				_actionComboBox.Items.Add(GetDisplayString(action));
			}
			_actionComboBox.SelectedIndex = 0;
			AddRow(StringResources.DeleteTagsEditActionForm_Delete, _actionComboBox);
		}

		public static string GetDisplayString(DeleteTagsAction action)
		{
			switch (action)
			{
				case DeleteTagsAction.KeepTextPlaceholders:
					return StringResources.DeleteTagsEditActionForm_KeepTextPlaceholders;
				case DeleteTagsAction.DeleteTextPlaceholders:
					return StringResources.DeleteTagsEditActionForm_TextPlaceholders;
				case DeleteTagsAction.DeleteStandaloneTags:
					return StringResources.DeleteTagsEditActionForm_StandaloneTags;
				case DeleteTagsAction.DeletePairedTags:
					return StringResources.DeleteTagsEditActionForm_PairedTags;
				// Any value not named above, DeleteAll included, is shown as deleting all tags.
				default:
					return StringResources.DeleteTagsEditActionForm_All;
			}
		}

		private EditActionDeleteTags _action = new EditActionDeleteTags();

		/// <summary>The action edited, as the dialog shows it; a new one when none was given.</summary>
		public override EditAction EditAction
		{
			get
			{
				_action.DeleteTagsAction = Actions[_actionComboBox.SelectedIndex];
				return _action;
			}
			set
			{
				// Null or an action of another type is ignored, which leaves the current action
				// and selection in place.
				if (value is EditActionDeleteTags action)
				{
					_action = action;
					// A value missing from Actions gives IndexOf -1, which Math.Max turns into 0,
					// the DeleteAll row.
					_actionComboBox.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(Actions, action.DeleteTagsAction));
				}
			}
		}

		protected override bool ValidateInput()
		{
			// Every row in the list is a complete action, so there is nothing to reject.
			return true;
		}
	}
}
