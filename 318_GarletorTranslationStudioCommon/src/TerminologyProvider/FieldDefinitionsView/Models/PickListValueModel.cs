/*
 * A childless leaf header for one picklist value; unlike other headers, it starts collapsed.
 */
namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models
{
	public class PickListValueModel : LabelFieldModel
	{
		public PickListValueModel(string headerLabel) : base(headerLabel, null)
		{
			StartsExpanded = false;
		}
	}
}
