using System;
using System.IO;
using System.Xml;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	public class XmlUtils
	{

		/// <summary>
		/// Set the entryclass elem to the given entryClassId.
		/// </summary>
		/// <param name="entryXml">an entry xml without any entryclass element</param>
		/// <param name="defaultEntryClassId">the entry class id to be added</param>
		/// <returns>the given entryXml with an added entryclass element with the given entryClassId</returns>
		/// <exception cref="DrarovexException"> if document was not properly setted
		/// </exception>
		public static String setDefaultEntryClass(String entryXml, int defaultEntryClassId)
		{
			try
			{
				// Generate a document
				XmlDocument document = DomLoader.loadDocument(entryXml);
				XmlElement conceptGrpElement = document.DocumentElement;
				// Only the first "system" element anywhere under the root is used, and the indexer
				// returns null when there is none.
				XmlElement systemElement = (XmlElement)conceptGrpElement.GetElementsByTagName("system")[0];
				
				// Add "system" element if necessary
				if (systemElement == null)
				{
					// An id of 0 means no entry class, so no element is added.
					if (defaultEntryClassId != 0)
					{
						systemElement = document.CreateElement("system");
						systemElement.SetAttribute("type", "entryClass");
						systemElement.InnerText = Convert.ToString(defaultEntryClassId);
						// The new element becomes the first child of the root.
						conceptGrpElement.InsertBefore(systemElement, conceptGrpElement.FirstChild);
					}
				}
				else
				{
					if (defaultEntryClassId != 0)
					{
						// This line assumes the existing element has a text child and throws if it
						// is empty.
						systemElement.FirstChild.Value = Convert.ToString(defaultEntryClassId);
					}
					else
					{
						systemElement.ParentNode.RemoveChild(systemElement);
					}
				}
				// Return the result
				StringWriter writer = new StringWriter();
				try
				{
					// Only the document's root element is serialized; any declaration or other
					// node before it is not written.
					XmlSerializer.serializeWithDom(document.DocumentElement, writer);
					writer.Close();
				}
				catch(IOException e)
				{
					throw new DrarovexException(StringResources.XmlUtils_1, e);
				}
				return writer.ToString();
			}
			catch(DrarovexException e)
			{
				throw new DrarovexException(StringResources.XmlUtils_1, e);
			}
		}

		public static int? getEntryId(String entry)
		{
			try
			{
				XmlDocument xDoc = DomLoader.loadDocument(entry);
				XmlElement conceptGrpElement = xDoc.DocumentElement;
				// The id is the text of the first "concept" element, and any missing node or
				// non-numeric text gives null.
				String id = conceptGrpElement.GetElementsByTagName("concept")[0].FirstChild.Value;
				return Convert.ToInt32(id);
			}
			catch (DrarovexException)
			{
				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
