/*
 * Turns one schema ElementType into the schema tags it stands for, chosen by its name attribute.
 * languageGrp and transacGrp can expand to several tags through their getInstances, each other
 * known name gives exactly one tag, and an unknown name gives an empty list rather than null.
 */
using System.Collections;
using System.Xml;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	public class MtixSchemaTagFactory
	{
		public static IList createInstances(XmlElement elem)
		{
			string elementName = MtixSchemaHelper.getElementName(elem);

			ArrayList schemaTagsList = new ArrayList();
			if ("conceptGrp".Equals(elementName))
			{
				schemaTagsList.Add(new MtixEntryLevelSchemaTag());
			}
			else if ("languageGrp".Equals(elementName))
			{
				schemaTagsList.AddRange(MtixIndexSchemaTag.getInstances(elem));
			}
			else if ("termGrp".Equals(elementName))
			{
				schemaTagsList.Add(new MtixTermSchemaTag());
			}
			else if ("descripGrp".Equals(elementName))
			{
				schemaTagsList.Add(MtixFieldSchemaTag.getInstance(elem));
			}
			else if ("transacGrp".Equals(elementName))
			{
				schemaTagsList.AddRange(MtixHistorySchemaTag.getInstances(elem));
			}
			else if ("concept".Equals(elementName))
			{
				schemaTagsList.Add(new MtixEntryIdSchemaTag());
			}
			else if ("system".Equals(elementName))
			{
				schemaTagsList.Add(new MtixEntryClassSchemaTag());
			}

			return schemaTagsList;
		}
	}
}
