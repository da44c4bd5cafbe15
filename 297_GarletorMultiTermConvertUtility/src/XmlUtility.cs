namespace Garletor.MultiTerm.Convert.Utility
{
	using System;
	using System.Xml;

	/// <summary>
	/// XML helper functions.
	/// </summary>
	public class XmlUtility
	{
		/// <summary>
		/// Setting cancel to true is the listener's way to ask the reader to stop.
		/// </summary>
		public delegate void XmlReaderListener (XmlDocument conceptGrp, ref bool cancel);

		public static void AddNodeListToParent (XmlElement parent, XmlNodeList nodeList)
		{
			for (int index = 0; index < nodeList.Count; index++)
			{
				XmlElement element = (XmlElement) nodeList[index];
				CopyXmlElement (parent, element);
			}
		}
		
		/// <summary>
		/// Copies the name, attributes, only the first direct text node, and child elements
		/// recursively; comments and other nodes are dropped. The child list is collected before
		/// the new element is appended.
		/// </summary>
		public static void CopyXmlElement (XmlElement xmlParent, XmlElement xmlElem)
		{
			XmlElement newElement = xmlParent.OwnerDocument.CreateElement (xmlElem.Name);
			for (int index = 0; index < xmlElem.Attributes.Count; index++)
			{
				newElement.SetAttribute (xmlElem.Attributes[index].Name, xmlElem.Attributes[index].Value);
			}
			XmlNode textNode = xmlElem.SelectSingleNode ("text()");
			if (textNode != null)
				newElement.AppendChild (xmlParent.OwnerDocument.CreateTextNode(textNode.Value));
			XmlNodeList childElems =  xmlElem.SelectNodes("*");
			foreach (XmlElement childElem in childElems)
			{
				CopyXmlElement (newElement, childElem);
			}
			xmlParent.AppendChild (newElement);
		}

		/// <summary>
		/// Remove all children of the xmlElement passed in.
		/// </summary>
		/// <param name="parent"></param>
		public static void RemoveChildren (XmlElement parent)
		{
			while (parent.FirstChild != null)
			{
				parent.RemoveChild(parent.FirstChild);
			}
		}

        /// <summary>
        /// Leading and trailing whitespace is trimmed and markup characters become "_". Returns
        /// true when anything changed, including trimming alone.
        /// </summary>
        public static bool MakeStringXmlSafe(ref string text)
        {
            char[] CharsToReplace = new char[] { '\'', '"', '&', '<', '>' };

            string textOut = text.Trim();

            foreach (char reportChar in CharsToReplace)
            {
                textOut = textOut.Replace(reportChar, '_');
            }

            if (text != textOut)
            {
                text = textOut;
                return true;
            }

            return false;
        }

		/// <summary>
		/// Replaces 5 special xml characters with their escape equivalents: &amp;, &lt;, &gt;, ", '
		/// </summary>
		/// <param name="text">The string to evaluate</param>
		/// <returns>A string safe for insertion into an element when using the InnerText property</returns>
		public static string EscapeXmlCharacters(string text)
		{
			// "&" is replaced first so the ampersands of later entities are not escaped again.
			string retVal = text.Replace("&", "&amp;"); // Note: MUST be first
			retVal = retVal.Replace("<", "&lt;");
			retVal = retVal.Replace(">", "&gt;");
			retVal = retVal.Replace("\"", "&quot;");
			retVal = retVal.Replace("'", "&apos;");

			return retVal;
		}
	}
}
