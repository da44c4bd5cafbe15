/*
 * Reads a term tag's value node from inside its first "term" descendant element, using the base
 * getValueNode.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance {
	
	public class MtixTermPersistanceTag:MtixPersistanceTag {
        public MtixTermPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot) : base(xmlNode, schemaTag, persistanceRoot) {
		}
		
		protected internal override XmlNode ValueNode {
			get {
                XmlElement xmlElement = (XmlElement)XmlElement.GetElementsByTagName("term")[0];
                return getValueNode(xmlElement);
			}
		}
	}
}
