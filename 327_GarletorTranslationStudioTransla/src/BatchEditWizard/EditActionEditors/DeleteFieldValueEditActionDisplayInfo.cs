/*
 * Supplies display text and an editor form for actions that delete values from named fields. The
 * summary appends each field name after a leading resource label.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	internal class DeleteFieldValueEditActionDisplayInfo : AbstractEditActionDisplayInfo<EditActionDeleteFieldValue>
	{
		public ICollection<FieldDefinition> Fields { get; set; }

		public override string TypeDisplayName
		{
			get { return StringResources.DeleteFieldValueEditActionDisplayInfo_TypeDisplayName; }
		}

		public override string GetDisplaySummaryString(EditAction editAction)
		{
			EditActionDeleteFieldValue ea = (EditActionDeleteFieldValue)editAction;
			StringBuilder display = new StringBuilder(StringResources.DeleteFieldValueEditActionDisplayInfo_Delete);
			// For the names "A" and "B", the label is followed by " A, B". With no names, only the
			// label remains.
			for (int i = 0; i < ea.FieldNames.Count; i++)
			{
				if (i > 0)
					display.Append(",");
				display.Append(" ");
				display.Append(ea.FieldNames[i]);
			}
			return display.ToString();
		}

		protected override IEditActionForm CreateEditActionForm()
		{
			// Unlike the change-value editor, a null or empty Fields still produces a form here.
			DeleteFieldValueEditActionForm form = new DeleteFieldValueEditActionForm();
			if (Fields != null)
				form.Fields = Fields;
			return form;
		}
	}
}
