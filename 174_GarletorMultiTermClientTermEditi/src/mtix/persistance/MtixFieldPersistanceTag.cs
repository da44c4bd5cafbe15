/*
 * Persistence tag built on MtixRefPersistanceTag whose value is read from the element given by the
 * inherited ValueElement rather than from XmlElement itself; getValueNode then resolves the node
 * inside that element.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
	public class MtixFieldPersistanceTag : MtixRefPersistanceTag
	{
		public MtixFieldPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot)
			: base(xmlNode, schemaTag, persistanceRoot)
		{
		}

		protected override internal XmlNode ValueNode
		{
			get
			{
				XmlElement descripElement = ValueElement;
				return getValueNode(descripElement);
			}
		}
	}
}
