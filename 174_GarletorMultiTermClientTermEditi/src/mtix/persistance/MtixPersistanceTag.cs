/*
 * Base persistence tag for MTIX nodes that records edits as attributes instead of changing the
 * document's structure: removal marks the child with delete="true", and a value change keeps the
 * original text in an update attribute.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
	public class MtixPersistanceTag : DefaultPersistanceTag
	{
		public const string DELETED_ATTRIBUTE = "delete";
		public const string MODIFIED_ATTRIBUTE = "update";

		public MtixPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot)
			: base(xmlNode, schemaTag, persistanceRoot)
		{
		}

		/// <summary>
		/// The child element stays in the document; the argument must be a DefaultPersistanceTag
		/// wrapping an XmlElement, or the casts throw.
		/// </summary>
		public override void removeChild(PersistanceTag persistanceTag)
		{
			DefaultPersistanceTag tag = (DefaultPersistanceTag)persistanceTag;
			XmlElement tagElem = (XmlElement)tag.XmlNode;
			tagElem.SetAttribute(DELETED_ATTRIBUTE, "true");
		}

		public override string Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// Only the first change stores the old value: value a set to b gives update=a, and
				// a later set to c still leaves update=a.
				XmlElement xmlElem = XmlElement;
				if (!xmlElem.HasAttribute(MODIFIED_ATTRIBUTE))
				{
					xmlElem.SetAttribute(MODIFIED_ATTRIBUTE, base.Value);
				}
				base.Value = value;
			}

		}
	}
}
