/*
 * Field schema tag whose picklist values are the values attribute of its key element split into an
 * array; unlike the term, index and history tags, it reports appearOnce as true.
 */
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	public class MtixPicklistFieldSchemaTag : MtixFieldSchemaTag, PicklistFieldSchemaTag
	{
		public virtual string[] PicklistValues
		{
			get
			{
				return MtixSchemaHelper.getElementValues(KeyElement);
			}
		}

		public override bool appearOnce()
		{
			return true;
		}
	}
}
