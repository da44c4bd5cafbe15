/*
 * Persistence tag with the same shape as the entry class tag: ValueNode passes the tag's own
 * element straight to getValueNode, and value edits and removals follow MtixPersistanceTag's
 * attribute marking.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
	public class MtixEntryIdPersistanceTag : MtixPersistanceTag
	{

		public MtixEntryIdPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot)
			: base(xmlNode, schemaTag, persistanceRoot)
		{
		}

		protected override internal XmlNode ValueNode
		{
			get
			{
				return getValueNode(XmlElement);
			}
		}

	}
}
