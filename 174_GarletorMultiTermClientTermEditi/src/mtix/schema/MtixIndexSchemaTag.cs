/*
 * Describes MTIX index, or language, sections in the schema. getInstances reads the type and lang
 * AttributeType values of the schema's language ElementType and pairs them by position into one
 * tag per index. Each tag creates Index levels, builds a languageGrp node carrying its name and
 * locale, and recognises existing nodes by those two attributes. Every index tag reports false for
 * Editable, Multiple and appearOnce.
 */
using System;
using System.Collections;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	public class MtixIndexSchemaTag : AbstractMtixSchemaTag, IndexSchemaTag
	{
		private string _indexLocale;
		private string _indexName;

		public static IList getInstances(XmlElement elem)
		{
			MtixIndexSchemaTag tagInstance = new MtixIndexSchemaTag();
			tagInstance.SchemaTagElement = elem;

			XmlElement typeElem = MtixSchemaHelper.getNamedAttribute(tagInstance.KeyElement, "type");
			XmlElement langElem = MtixSchemaHelper.getNamedAttribute(tagInstance.KeyElement, "lang");
			// Entry i of each list forms one tag, so the lang list needs at least as many entries
			// as the type list: a shorter one throws IndexOutOfRangeException, and extra lang
			// entries are ignored. Example: type values A|B with lang values x|y yields the tags
			// (A,x) and (B,y).
			string[] fieldsArray = MtixSchemaHelper.getElementValues(typeElem);
			string[] localeArray = MtixSchemaHelper.getElementValues(langElem);

			IList tagInstancesList = new ArrayList();
			for (int i = 0; i < fieldsArray.Length; i++)
			{
				MtixIndexSchemaTag newInstance = new MtixIndexSchemaTag();
				newInstance.IndexName = fieldsArray[i];
				newInstance.IndexLocale = localeArray[i];
				tagInstancesList.Add(newInstance);
			}
			return tagInstancesList;
		}


		private MtixIndexSchemaTag()
		{
		}

		public override PersistanceLevel createPersistanceLevel(PersistanceTag persistanceTag)
		{
			return new Index(this, persistanceTag);
		}

		public override string[] ChildrenExclusionList
		{
			get
			{
				return new string[] { "language" };
			}
		}

		public virtual string IndexLocale
		{
			get
			{
				return _indexLocale;
			}
			set
			{
				this._indexLocale = value;
			}
		}

		public virtual string IndexName
		{
			get
			{
				return _indexName;
			}
			set
			{
				this._indexName = value;
			}
		}

		public override bool Editable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Sealed, so subclasses cannot turn index tags into multiple ones.
		/// </summary>
		public sealed override bool Multiple
		{
			get
			{
				return false;
			}
		}

		public override bool appearOnce()
		{
			return false;
		}

		protected override internal XmlElement createPersistanceTagNodeInternal(XmlDocument ownerDocument)
		{
			XmlElement languageGroup = ownerDocument.CreateElement("languageGrp");
			XmlElement languageElement = ownerDocument.CreateElement("language");
			// The language element gets type and lang attributes but no text node, unlike the term
			// node.
			languageElement.SetAttribute("type", IndexName);
			languageElement.SetAttribute("lang", IndexLocale);
			languageGroup.AppendChild(languageElement);
			return languageGroup;
		}

		protected override internal bool equalsInternal(SchemaTag oSchemaTag)
		{
			// The cast requires another MtixIndexSchemaTag; name and locale are compared exactly,
			// with case, whereas isSchemaTagOfInternal ignores case.
			MtixIndexSchemaTag tagInstance = (MtixIndexSchemaTag)oSchemaTag;

			if (!IndexName.Equals(tagInstance.IndexName))
			{
				return false;
			}
			if (!IndexLocale.Equals(tagInstance.IndexLocale))
			{
				return false;
			}
			return true;
		}

		protected override internal XmlElement KeyElement
		{
			get
			{
				return MtixSchemaHelper.getNamedChild(SchemaTagElement, "language");
			}
		}

		protected override internal XmlElement OccurencesParentElement
		{
			get
			{
				return MtixSchemaHelper.getNamedAttribute(KeyElement, "type");
			}
		}

		protected override internal bool isSchemaTagOfInternal(System.Xml.XmlNode xmlNode)
		{
			XmlElement languageGroup = (XmlElement)xmlNode;
			// Uses the first language descendant of the languageGrp node. Both attributes must
			// match, ignoring case under the current culture, so a tag (English, EN) recognises
			// type=english lang=en.
			XmlElement language = (XmlElement)languageGroup.GetElementsByTagName("language")[0];
			string indexName = language.GetAttribute("type");
			string indexLocale = language.GetAttribute("lang");
			return IndexName.Equals(indexName, StringComparison.CurrentCultureIgnoreCase) &&
				IndexLocale.Equals(indexLocale, StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
