/*
 * Describes MTIX history entries in the schema, and builds and recognises their XML. getInstances
 * reads the type AttributeType of the schema's transac ElementType and yields one tag per listed
 * value, mapped to ORIGINATION or MODIFICATION. Each tag creates History levels and
 * MtixHistoryPersistanceTag objects, builds empty transacGrp nodes and matches existing nodes by
 * their transac type; the instances differ only in HistoryType.
 */
using System;
using System.Collections;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.constants;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	public class MtixHistorySchemaTag : AbstractMtixSchemaTag, HistorySchemaTag
	{
		private HistoryType _historyType;

		public static IList getInstances(XmlElement elem)
		{
			// tagInstance only locates the type attribute element under elem and is not returned.
			// Example: values "origination|modification" yields two tags, ORIGINATION then
			// MODIFICATION; a missing values attribute splits to one empty string and so yields
			// one MODIFICATION tag.
			MtixHistorySchemaTag tagInstance = new MtixHistorySchemaTag();
			tagInstance.SchemaTagElement = elem;

			XmlElement typeElem = MtixSchemaHelper.getNamedAttribute(tagInstance.KeyElement, "type");
			string[] histTypes = MtixSchemaHelper.getElementValues(typeElem);

			IList tagInstancesList = new ArrayList();
			for (int i = 0; i < histTypes.Length; i++)
			{
				MtixHistorySchemaTag newInstance = new MtixHistorySchemaTag();
				newInstance.HistoryType = MtixSchemaHelper.getHistoryTypeFromString(histTypes[i]);
				tagInstancesList.Add(newInstance);
			}
			return tagInstancesList;
		}


		/// <summary>
		/// Private, so within this class instances come only from getInstances.
		/// </summary>
		private MtixHistorySchemaTag()
		{
		}

		public override PersistanceLevel createPersistanceLevel(PersistanceTag persistanceTag)
		{
			return new History(this, persistanceTag);
		}

		public override PersistanceTag createPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot)
		{
			return new mtix.persistance.MtixHistoryPersistanceTag(persistanceTagNode, this, persistanceRoot);
		}

		/// <summary>
		/// Names the transac and date children that createPersistanceTagNodeInternal writes itself.
		/// </summary>
		public override string[] ChildrenExclusionList
		{
			get
			{
				return new string[] { "transac", "date" };
			}
		}

		public virtual HistoryType HistoryType
		{
			get
			{
				return _historyType;
			}
			set
			{
				this._historyType = value;
			}
		}

		public override bool Editable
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
			XmlElement transacGroup = ownerDocument.CreateElement("transacGrp");
			XmlElement historyElement = ownerDocument.CreateElement("transac");
			// ORIGINATION writes origination and every other type writes modification;
			// getHistoryTypeFromString maps these back, so a created node matches its own tag in
			// isSchemaTagOfInternal.
			historyElement.SetAttribute("type", HistoryType.Equals(HistoryType.ORIGINATION) ? "origination" : "modification");
			XmlText value = ownerDocument.CreateTextNode("");
			historyElement.AppendChild(value);
			transacGroup.AppendChild(historyElement);


			historyElement = ownerDocument.CreateElement("date");
			value = ownerDocument.CreateTextNode("");
			historyElement.AppendChild(value);
			transacGroup.AppendChild(historyElement);
			return transacGroup;
		}

		protected override internal bool equalsInternal(SchemaTag oSchemaTag)
		{
			// The cast requires another MtixHistorySchemaTag; equality rests on HistoryType alone.
			MtixHistorySchemaTag tagInstance = (MtixHistorySchemaTag)oSchemaTag;

			if (!HistoryType.Equals(tagInstance.HistoryType))
			{
				return false;
			}
			return true;
		}

		protected override internal XmlElement KeyElement
		{
			get
			{
				return MtixSchemaHelper.getNamedChild(SchemaTagElement, "transac");
			}
		}

		protected override internal XmlElement OccurencesParentElement
		{
			get
			{
				// This is the same type AttributeType that getInstances reads its values from.
				return MtixSchemaHelper.getNamedAttribute(KeyElement, "type");
			}
		}

		protected override internal bool isSchemaTagOfInternal(System.Xml.XmlNode xmlNode)
		{
			XmlElement transacGroup = (XmlElement)xmlNode;
			// Expects a transacGrp element. The first transac descendant's type decides the match,
			// compared without case, so Origination matches the ORIGINATION tag and any other text
			// matches MODIFICATION.
			XmlElement history = (XmlElement)transacGroup.GetElementsByTagName("transac")[0];
			string historyType = history.GetAttribute("type");
			return HistoryType.Equals(MtixSchemaHelper.getHistoryTypeFromString(historyType));
		}
	}
}
