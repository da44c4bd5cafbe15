/*
 * Schema tag for terms: it creates Term levels and MtixTermPersistanceTag objects, and builds a
 * termGrp node whose term child carries the tag's DefaultValue as text. The factory creates it as
 * a single instance, with no type list to expand as index and history tags have.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	public class MtixTermSchemaTag : AbstractMtixSchemaTag, TermSchemaTag
	{
		public override PersistanceLevel createPersistanceLevel(PersistanceTag persistanceTag)
		{
			return new Term(this, persistanceTag);
		}

		public override PersistanceTag createPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot)
		{
			return new mtix.persistance.MtixTermPersistanceTag(persistanceTagNode, this, persistanceRoot);
		}

		protected internal override XmlElement createPersistanceTagNodeInternal(XmlDocument ownerDocument)
		{
			XmlElement termGroup = ownerDocument.CreateElement("termGrp");
			XmlElement termElement = ownerDocument.CreateElement("term");
			// A freshly created term starts with the tag's DefaultValue as its text.
			XmlText value = ownerDocument.CreateTextNode(DefaultValue);
			termElement.AppendChild(value);
			termGroup.AppendChild(termElement);
			return termGroup;
		}

		public override string[] ChildrenExclusionList
		{
			get
			{
				return new string[] { "term" };
			}
		}

		public override bool appearOnce()
		{
			return false;
		}

		protected override internal XmlElement KeyElement
		{
			get
			{
				return MtixSchemaHelper.getNamedChild(SchemaTagElement, "term");
			}
		}

		protected override internal XmlElement OccurencesParentElement
		{
			get
			{
				// Occurrence data is read from the schema element itself, not from a type
				// attribute as in the index and history tags.
				return SchemaTagElement;
			}
		}
	}
}
