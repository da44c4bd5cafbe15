/*
 * Supplies the batch-edit wizard with the display text and editor form for actions that change a
 * field's value. The summary string fills a resource format with the field name, a mode label and
 * the formatted value. The form is created only when Fields has been set to a non-empty collection
 * beforehand.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	internal class ChangeFieldValueEditActionDisplayInfo : AbstractEditActionDisplayInfo<EditActionChangeFieldValue>
	{
		public ICollection<FieldDefinition> Fields { get; set; }

		/// <summary>
		/// Maps the mode to a label. Remove on an Integer field is worded as subtraction, and any
		/// mode not listed yields an empty string.
		/// </summary>
		public static string GetModeDisplayString(Mode mode, FieldValueType fieldValueType)
		{
			switch (mode)
			{
				case Mode.Add:
					return StringResources.EditActionChangeFieldValue_Mode_Add;
				case Mode.Assign:
					return StringResources.EditActionChangeFieldValue_Mode_Assign;
				case Mode.Remove:
					if (fieldValueType == FieldValueType.Integer)
						return StringResources.EditActionChangeFieldValue_Mode_Substract;
					return StringResources.EditActionChangeFieldValue_Mode_Remove;
				default:
					return string.Empty;
			}
		}

		public override string TypeDisplayName
		{
			get { return StringResources.ChangeFieldValueEditActionDisplayInfo_TypeDisplayName; }
		}

		public override string GetDisplaySummaryString(EditAction editAction)
		{
			// The cast throws InvalidCastException if another action type is passed in.
			EditActionChangeFieldValue ea = (EditActionChangeFieldValue)editAction;
			string fieldName = ea.FieldValue.Name;
			string value = Util.GetFieldValueDisplayString(ea.FieldValue);
			string mode = GetModeDisplayString(ea.Mode, ea.FieldValue.ValueType);
			return string.Format(StringResources.ChangeFieldValueEditActionDisplayInfo_DisplayStringFormat, fieldName, mode, value);
		}

		protected override IEditActionForm CreateEditActionForm()
		{
			// When there are no field definitions, an information message is shown and null is
			// returned instead of a form, so callers must cope with a null form.
			if (Fields == null || Fields.Count == 0)
			{
				GlobalServices.MessageService.ShowInformation(StringResources.ChangeFieldValueEditActionDisplayInfo_NoFieldsOnTm);
				return null;
			}
			ChangeFieldValueEditActionForm form = new ChangeFieldValueEditActionForm();
			if (Fields != null)
				form.Fields = Fields;
			return form;
		}
	}
}
