/*
 * Manages the text of a "descrip" element whose inline "xref" elements are links of three kinds. A
 * Tlink attribute holds "index:term", Ulink holds a URL, and Clink holds "CLINK:link". The Value
 * getter flattens the element into a string, wrapping each link's text in an <A> or <H> marker.
 * The setter parses such a string back and reuses the existing xref elements by position, so the
 * markers must match the links already present. The add methods locate a text node that contains
 * the link text, confirm the surrounding text through TryToMatchCurrentValue, and split that node
 * around a new xref element. The get, modify and remove methods address a link by its position
 * among all xref descendants of descrip, whatever its kind.
 */
using System.Text;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using System;
using System.Collections;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance {
	public class MtixRefPersistanceTag : MtixPersistanceTag {
		/// <summary>
		/// These markers appear in the flattened Value. The concept-link markers are the same
		/// strings as the term-link ones, so the setter treats both as tag "A".
		/// </summary>
		private static readonly string XREF_TEMP_END_TAG = "</A>";
		private static readonly string XREF_TEMP_END_TAG_ESCAPED = "&lt;/A&gt;";
		private static readonly string XREF_TEMP_START_TAG = "<A>";
			
		/// <summary>
		/// These are the forms the markers take after XmlUtils.EscapeXml. getValueRootElement turns
		/// them back into real tags before parsing.
		/// </summary>
		private static readonly string XREF_TEMP_START_TAG_ESCAPED = "&lt;A&gt;";
		private static readonly string HREF_TEMP_END_TAG = "</H>";
		private static readonly string HREF_TEMP_END_TAG_ESCAPED = "&lt;/H&gt;";
		private static readonly String HREF_TEMP_START_TAG = "<H>";
			
		private static readonly string HREF_TEMP_START_TAG_ESCAPED = "&lt;H&gt;";
		private static readonly string CLINK_TEMP_END_TAG = "</A>";
		private static readonly string CLINK_TEMP_END_TAG_ESCAPED = "&lt;/A&gt;";
		private static readonly String CLINK_TEMP_START_TAG = "<A>";

		private static readonly string CLINK_TEMP_START_TAG_ESCAPED = "&lt;A&gt;";

		private const string _XREF_TEMP_TAG_NAME = "A";

		private const string _HREF_TEMP_TAG_NAME = "H";

		/// <summary>
		/// The same separator splits concept-link values as well as term links.
		/// </summary>
		private const string TLINK_SEPARATOR = ":";
		
		private const string CLINK_PREFIX = "CLINK";

		/// <summary>
		/// For "English:apple", the split gives "English" here and "apple" from getTermFromTlink.
		/// </summary>
		public static String getIndexFromTlink(String tlinkValue)
		{
			String[] Split = StringHelperClass.Split(tlinkValue, TLINK_SEPARATOR, true);
			return Split[0];
		}

		public static String getTermFromTlink(String tlinkValue)
		{
			String[] Split = StringHelperClass.Split(tlinkValue, TLINK_SEPARATOR, true);
			return Split[1];
		}

		public static String getIndexFromClink(String clinkValue)
		{
			String[] Split = StringHelperClass.Split(clinkValue, TLINK_SEPARATOR, true);

			return Split[1];
		}

		/// <summary>
		/// For "CLINK:42", the part after the separator is "42". This is the inverse of
		/// getClinkFromConceptLink.
		/// </summary>
		public static String getLinkFromClink(String clinkValue)
		{
			String[] Split = StringHelperClass.Split(clinkValue, TLINK_SEPARATOR, true);

			return Split[1];
		}

		/// <summary>
		/// Builds the Tlink attribute value that getIndexFromTlink and getTermFromTlink later split
		/// apart.
		/// </summary>
		public static String getTlinkFromXref(Xref xref)
		{
			return xref.Index + TLINK_SEPARATOR + xref.Term;
		}

		public static String getClinkFromConceptLink(Clink clink)
		{
			return CLINK_PREFIX + TLINK_SEPARATOR + clink.Link;
		}

		/// <summary>
		/// The link text is read from the element's first child node, and the index and term are
		/// read from the Tlink attribute.
		/// </summary>
		public static Xref getXrefFromElement(XmlElement xrefElement)
		{
			Xref xref = new Xref();
			xref.Value = xrefElement.FirstChild.Value;
			String tlinkValue = xrefElement.GetAttribute("Tlink");
			xref.Term = getTermFromTlink(tlinkValue);
			xref.Index = getIndexFromTlink(tlinkValue);
			return xref;
		}
		
		public static Href getHrefFromElement(XmlElement hrefElement)
		{
			Href href = new Href();
			href.Value = hrefElement.FirstChild.Value;
			href.Link = hrefElement.GetAttribute("Ulink");
			return href;
		}

		public static Clink getClinkFromElement(XmlElement clinkElement)
		{
			Clink Link = new Clink();
			Link.Value = clinkElement.FirstChild.Value;

			String ConceptLinkValue = clinkElement.GetAttribute("Clink");
			Link.Link = getLinkFromClink(ConceptLinkValue);

			return Link;
		}

		public MtixRefPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot) : base(xmlNode, schemaTag, persistanceRoot) {
		}

		/// <summary>
		/// Throws XrefException when no text node in descrip contains the link text with matching
		/// surrounding text.
		/// </summary>
		public virtual void  addXref(Xref xref)
		{
			XmlElement valueElement = ValueElement;

			bool Added = false;
			
			Added = InsertXrefElement(valueElement.ChildNodes, xref);
			
			if (!Added)
			{
				throw new XrefException(StringResources.AbstractMtixXrefPersistanceTag_1);
			}
		}
		
		public virtual void  addHref(Href href)
		{
			XmlElement valueElement = ValueElement;
			XmlNodeList childNodes = valueElement.ChildNodes;
			bool added = false;
			// Hrefs go through the same insertion path, and InsertMiddleXrefElement picks the
			// element kind from the runtime type.
			added = InsertXrefElement(childNodes, href);
			
			if (!added)
			{
				throw new XrefException(StringResources.AbstractMtixXrefPersistanceTag_5);
			}
		}
		
		public virtual void  addClink(Clink clink)
		{
			XmlElement valueElement = ValueElement;
			XmlNodeList childNodes = valueElement.ChildNodes;
			bool Added = false;

			Added = InsertXrefElement(childNodes, clink);

			if (!Added)
			{
				throw new XrefException(StringResources.AbstractMtixXrefPersistanceTag_1);
			}
		}
		
		/// <summary>
		/// All three element builders create an "xref" element. Only the attribute differs: Tlink,
		/// Ulink or Clink.
		/// </summary>
		public virtual XmlElement createElementFromXref(Xref xref, XmlDocument ownerDocument)
		{
			XmlElement XrefElement = ownerDocument.CreateElement("xref");
			XrefElement.AppendChild(ownerDocument.CreateTextNode(xref.Value));
			XrefElement.SetAttribute("Tlink", getTlinkFromXref(xref));
			return XrefElement;
		}

        public virtual XmlElement createElementFromHref(Href href, XmlDocument ownerDocument)
        {
            XmlElement elem = ownerDocument.CreateElement("xref");
            elem.AppendChild(ownerDocument.CreateTextNode(href.Value));
            elem.SetAttribute("Ulink", href.Link);
            return elem;
        }

        public virtual XmlElement createElementFromClink(Clink clink, XmlDocument ownerDocument)
        {
            XmlElement elem = ownerDocument.CreateElement("xref");
            elem.AppendChild(ownerDocument.CreateTextNode(clink.Value));
            elem.SetAttribute("Clink", getClinkFromConceptLink(clink));
            return elem;
        }

		public override String Value {
			
			// Each text node is copied. Each A or H marker takes the next existing xref element in
			// document order and replaces only its text, so links keep their attributes but cannot
			// be added, removed or reordered this way. For example, existing "see <xref
			// Tlink='E:cat'>cat</xref>" set to "look <A>kitty</A>" becomes "look " followed by the
			// same link with the text "kitty".
			set {
                XmlElement valueElement = ValueElement;
                // The xref list is captured before replaceValueNodes runs, so the elements picked
                // here are the current links.
                XmlNodeList xrefs = valueElement.GetElementsByTagName("xref");

                XmlElement valueRootElement = getValueRootElement(value);
                XmlNodeList childNodes = valueRootElement.ChildNodes;
                IList newNodes = new ArrayList();
                int j = 0;

                for (int i = 0, len = childNodes.Count; i < len; i++)
                {
                    XmlNode node = childNodes[i];
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        newNodes.Add(valueElement.OwnerDocument.CreateTextNode(node.Value));
                    }
                    else if (node.LocalName.Equals(_XREF_TEMP_TAG_NAME) || node.LocalName.Equals(_HREF_TEMP_TAG_NAME))
                    {
                        XmlElement xrefElement = (XmlElement)xrefs[j++];
                        xrefElement.FirstChild.Value = node.FirstChild.Value;
                        newNodes.Add(xrefElement);
                    }
                }
				// New content is swapped in only after the whole parse succeeds, so a failed parse
				// leaves descrip unchanged.
				replaceValueNodes(newNodes);
			}
			
			// Text is appended unescaped. A link is marked by the first of Tlink, Ulink or Clink
			// that it carries, and an xref with none of these, or any other element, adds nothing.
			// For example, "see <xref Tlink='E:cat'>cat</xref>" yields "see <A>cat</A>".
			get {
                XmlElement valueElement = ValueElement;
                StringBuilder strBuilder = new StringBuilder();
                XmlNodeList childNodes = valueElement.ChildNodes;
                for (int i = 0, len = childNodes.Count; i < len; i++)
                {
                    XmlNode node = childNodes[i];
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        strBuilder.Append(node.Value);
                    }
                    else if (node.LocalName.Equals("xref"))
                    {
                        if (node.Attributes.GetNamedItem("Tlink") != null)
                        {
                            strBuilder.Append(XREF_TEMP_START_TAG);
                            strBuilder.Append(node.FirstChild.Value);
                            strBuilder.Append(XREF_TEMP_END_TAG);
                        }
                        else if (node.Attributes.GetNamedItem("Ulink") != null)
                        {
                            strBuilder.Append(HREF_TEMP_START_TAG);
                            strBuilder.Append(node.FirstChild.Value);
                            strBuilder.Append(HREF_TEMP_END_TAG);
                        }
                        else if (node.Attributes.GetNamedItem("Clink") != null)
                        {
                            strBuilder.Append(CLINK_TEMP_START_TAG);
                            strBuilder.Append(node.FirstChild.Value);
                            strBuilder.Append(CLINK_TEMP_END_TAG);
                        }
                    }
                }
                return strBuilder.ToString();
			}

        }
		
		/// <summary>
		/// The index counts every xref regardless of kind, so callers must know which kind sits at
		/// that position.
		/// </summary>
		public virtual Xref getXref(int index)
		{
			return getXrefFromElement(getXrefElement(index));
		}

		public virtual Href getHref(int index)
		{
			return getHrefFromElement(getXrefElement(index));
		}

		public virtual Clink getClink(int index)
		{
			return getClinkFromElement(getXrefElement(index));
		}

		public virtual void  modifyXref(int index, Xref xref)
		{
			// The new element is inserted before the old one and then the old one is removed, so
			// the link keeps its place in the text. InsertBefore requires the old element to be a
			// direct child of descrip.
			XmlElement oldXrefElement = getXrefElement(index);
			XmlElement xrefElement = createElementFromXref(xref, oldXrefElement.OwnerDocument);
			ValueElement.InsertBefore(xrefElement, oldXrefElement);
			ValueElement.RemoveChild(oldXrefElement);
		}
		
		public virtual void  modifyHref(int index, Href href)
		{
			XmlElement oldHrefElement = getXrefElement(index);
			XmlElement hrefElement = createElementFromHref(href, oldHrefElement.OwnerDocument);
            ValueElement.InsertBefore(hrefElement, oldHrefElement);
			ValueElement.RemoveChild(oldHrefElement);
		}
		
		public virtual void  modifyClink(int index, Clink clink)
		{
			XmlElement oldClinkElement = getXrefElement(index);
			XmlElement clinkElement = createElementFromClink(clink, oldClinkElement.OwnerDocument);
            ValueElement.InsertBefore(clinkElement, oldClinkElement);
			ValueElement.RemoveChild(oldClinkElement);
		}
		
		/// <summary>
		/// The link's text node is moved out in front of the element before the element is removed,
		/// so the visible text stays and only the link disappears. "see
		/// &lt;xref&gt;cat&lt;/xref&gt;" becomes the adjacent text nodes "see " and "cat".
		/// </summary>
		public virtual void  removeXref(int index)
		{
			XmlElement xrefElemtent = getXrefElement(index);
			XmlNode XrefContent = xrefElemtent.RemoveChild(xrefElemtent.FirstChild);
			ValueElement.InsertBefore(XrefContent, xrefElemtent);
			ValueElement.RemoveChild(xrefElemtent);
		}
		
		/// <summary>
		/// All link kinds are xref elements under one shared index, so one removal routine serves
		/// all three.
		/// </summary>
		public virtual void  removeHref(int index)
		{
			removeXref(index);
		}
		
		public virtual void  removeClink(int index)
		{
			removeXref(index);
		}
		
		/// <summary>
		/// Returns the first "descrip" descendant of this tag's element. The XmlNodeList indexer
		/// gives null when there is none.
		/// </summary>
		protected internal override XmlElement ValueElement {
			get {
				return ((XmlElement) XmlElement.GetElementsByTagName("descrip")[0]);
			}
			
		}
		
		/// <summary>
		/// The whole string is escaped and only the six marker forms are restored, so any other
		/// markup the user typed stays literal text. The wrapping &lt;doc&gt; gives the parser a
		/// single root.
		/// </summary>
		private XmlElement getValueRootElement(String value)
		{
			value = XmlUtils.EscapeXml(value);
			value = value.Replace(XREF_TEMP_START_TAG_ESCAPED, XREF_TEMP_START_TAG);
			value = value.Replace(XREF_TEMP_END_TAG_ESCAPED, XREF_TEMP_END_TAG);
            value = value.Replace(HREF_TEMP_START_TAG_ESCAPED, HREF_TEMP_START_TAG);
            value = value.Replace(HREF_TEMP_END_TAG_ESCAPED, HREF_TEMP_END_TAG);
            value = value.Replace(CLINK_TEMP_START_TAG_ESCAPED, CLINK_TEMP_START_TAG);
            value = value.Replace(CLINK_TEMP_END_TAG_ESCAPED, CLINK_TEMP_END_TAG);
			String wrappedValue = "<doc>" + value + "</doc>";
			XmlDocument document;
			try
			{
				// A parse failure, such as "<A>" without "</A>", is rethrown as XrefException.
				document = DomLoader.loadDocument(wrappedValue, null, null);
			}
			catch (DrarovexException e)
			{
				throw new XrefException(StringResources.AbstractMtixXrefPersistanceTag_3, e);
			}

            XmlElement valueElement = ValueElement;
            XmlNodeList xrefs = valueElement.GetElementsByTagName("xref");
			XmlElement rootElement = document.DocumentElement;
			// The number of markers must equal the number of existing links. With two links, "x
			// <A>a</A> <H>b</H>" passes because 2 = 1 + 1.
			if (xrefs.Count != (rootElement.GetElementsByTagName(_XREF_TEMP_TAG_NAME)).Count + (rootElement.GetElementsByTagName(_HREF_TEMP_TAG_NAME)).Count)
			{
				throw new XrefException(StringResources.AbstractMtixXrefPersistanceTag_4);
			}
            return rootElement;
		}
		
		/// <summary>
		/// Throws XrefException for a negative index or one at or past the number of xref elements.
		/// </summary>
		private XmlElement getXrefElement(int index)
		{
            XmlElement valueElement = ValueElement;

            XmlNodeList xrefs = valueElement.GetElementsByTagName("xref");
			if (index < 0 || index >= xrefs.Count)
			{
				throw new XrefException(StringResources.AbstractMtixXrefPersistanceTag_2);
			}
            return ((XmlElement) xrefs[index]);
		}
		
		/// <summary>
		/// Holds the state of a search for the link text inside one text node. Before and After are
		/// the context to keep, and the Initial values are the original normalized context.
		/// SearchMiddleFromPos is where the next search starts, and -1 means matching finished
		/// successfully. The struct is passed by ref to the Calculate helpers so that their updates
		/// persist.
		/// </summary>
		private struct MatchedValue {
			public MatchedValue(string before, string selectedText, string after) : this()
			{
				this.Before = before;
				this.After = after;
				this.SearchMiddleFromPos = 0;
				this.SelectedText = selectedText;
                this.SelectedTextPosition = -1;
                this.InitialBefore = before;
                this.InitialAfter = after;
                this.IsValid = false;
			}

			public string Before { get; set; }
		    public int SearchMiddleFromPos { get; set; }
		    public string After { get; set; }
		    public string SelectedText { get; private set; }
            public int SelectedTextPosition { get; set; }
            public string InitialBefore { get; private set; }
            public string InitialAfter { get; private set; }
            public bool IsValid { get; set; }
		}

		/// <summary>
		/// Splits a text node into first, the new link element and last. The original node ends up
		/// holding only last, so the text is rebuilt from these strings rather than from the node's
		/// raw value. A before or after text of exactly one space moves into the link text, which
		/// changes the value on the passed Ref.
		/// </summary>
		private void  InsertMiddleXrefElement(XmlNode childNode, Ref xref, String first, String last)
		{
			String valueToAdd = childNode.Value;
			XmlDocument document = childNode.OwnerDocument;
			// When both strings are empty, they are recomputed around the first occurrence of the
			// link text in the node's raw value.
			if (first.Equals("") && last.Equals(""))
			{
				first = valueToAdd.Substring(0, (valueToAdd.IndexOf(xref.Value)) - (0));
				last = valueToAdd.Substring(valueToAdd.IndexOf(xref.Value) + xref.Value.Length);
			}
			
			if (first.Equals(" "))
			{
				xref.Value = " " + xref.Value;
			}
			
			if (last.Equals(" "))
			{
				xref.Value =  xref.Value + " ";
			}
			
			XmlElement newElement = null;
			
			if (xref is Xref)
			{
				newElement = createElementFromXref((Xref) xref, document);
			}
			else if (xref is Href)
			{
				newElement = createElementFromHref((Href) xref, document);
			}
			else if (xref is Clink)
			{
				newElement = createElementFromClink((Clink) xref, document);
			}
			
			XmlElement parent = (XmlElement) childNode.ParentNode;
			newElement = (XmlElement) parent.InsertBefore(newElement, childNode);
			
			parent.InsertBefore(document.CreateTextNode(first), newElement);
			childNode.Value = last;
		}

		private void  replaceValueNodes(IList newNodes)
		{
            XmlElement valueElement = ValueElement;

            XmlNodeList children = valueElement.ChildNodes;
			// ChildNodes is a live list, so removing index 0 once per original child clears it.
			// Indexing by i would skip nodes.
			for (int i = 0, len = children.Count; i < len; i++)
			{
                valueElement.RemoveChild(children[0]);
			}
			for (int i = 0, len = newNodes.Count; i < len; i++)
			{
                valueElement.AppendChild((XmlNode)newNodes[i]);
			}
		}

		/// <summary>
		/// The loop finds the next occurrence of the link text and checks the before-text, then the
		/// after-text. For node "a big cat sat", link "cat", before "big " and after " sat": the
		/// match is at 6, "big " ends at 6, so Before becomes "a big ". " sat" is found, so After
		/// becomes " sat" and SearchMiddleFromPos becomes -1. The result is then valid.
		/// </summary>
		private MatchedValue TryToMatchCurrentValue(Ref xref, XmlNode childNode)
		{
			string xRefValue = TermStringNormalization.Normalize(xref.Value);
			string xRefBefore = TermStringNormalization.Normalize(xref.BeforeText);
			string xRefAfter = TermStringNormalization.Normalize(xref.AfterText);
			string nodeValue = TermStringNormalization.Normalize(childNode.Value);
			var matchedData = new MatchedValue(xRefBefore, xRefValue, xRefAfter);

		    while (matchedData.SearchMiddleFromPos > -1)
		    {
				//find selected
                matchedData.SelectedTextPosition = nodeValue.IndexOf(matchedData.SelectedText, matchedData.SearchMiddleFromPos, StringComparison.Ordinal);
		        // There are no more occurrences, so the result stays invalid.
		        if (matchedData.SelectedTextPosition == -1)
		        {
		            return matchedData;
		        }

		        int result = CalculateBefore(ref matchedData, nodeValue);
		        if (result == -1)
		        {
		            return matchedData;
		        }

		        // A positive result means the search moved past the before-text, so the after
		        // check is skipped and the loop searches again.
		        if (result <= 0)
		        {
		            result = CalculateAfter(ref matchedData, nodeValue);
		            if (result == -1)
		            {
		                return matchedData;
		            }
		        }
		    }
		    matchedData.IsValid = true;
		    return matchedData;
		}

	    /// <summary>
	    /// If the before-text occurs and ends after the match, this occurrence is not preceded by
	    /// it, and the search restarts at its end, returning that position. Otherwise Before
	    /// becomes the whole prefix. If the before-text is absent, the node's prefix must lie
	    /// inside it, as when the node starts mid-sentence, or -1 ends the match.
	    /// </summary>
	    private static int CalculateBefore(ref MatchedValue matchedData, string currentValue)
	    {
	        int indexOfBefore = currentValue.IndexOf(matchedData.InitialBefore, StringComparison.Ordinal);
	        if (indexOfBefore == -1)
	        {
	            String beforeMatch = currentValue.Substring(0, matchedData.SelectedTextPosition);
                indexOfBefore = matchedData.InitialBefore.IndexOf(beforeMatch, StringComparison.Ordinal);
	            if (indexOfBefore == -1)
	            {
	                return -1;
	            }
                matchedData.Before = beforeMatch;
	        }
	        else
	        {
                int newEnd = indexOfBefore + matchedData.InitialBefore.Length;
                if (newEnd > matchedData.SelectedTextPosition)
	            {
	                matchedData.SearchMiddleFromPos = newEnd;
	                return newEnd;
	            }
                matchedData.Before = currentValue.Substring(0, matchedData.SelectedTextPosition);
	        }
	        return 0;
	    }

        /// <summary>
        /// If the after-text occurs anywhere, After becomes the whole suffix past the match and the
        /// search stops. If it is absent, a suffix contained in the after-text is accepted.
        /// Otherwise the search moves to just past this occurrence and tries again.
        /// </summary>
        private static int CalculateAfter(ref MatchedValue matchedData, string currentValue)
        {
            int indexOfAfter = currentValue.IndexOf(matchedData.InitialAfter, StringComparison.Ordinal);
            if (indexOfAfter == -1)
            {
                String afterMatch = currentValue.Substring(matchedData.SelectedTextPosition + matchedData.SelectedText.Length);
                indexOfAfter = matchedData.InitialAfter.IndexOf(afterMatch, StringComparison.Ordinal);
                if (indexOfAfter == -1)
                {
                    matchedData.SearchMiddleFromPos = matchedData.SelectedTextPosition + matchedData.SelectedText.Length;
                    if (matchedData.SearchMiddleFromPos > currentValue.Length)
                    {
                        return -1;
                    }
                }
                else
                {
                    matchedData.After = afterMatch;
                    matchedData.SearchMiddleFromPos = -1;
                }
            }
            else
            {
                matchedData.After = currentValue.Substring(matchedData.SelectedTextPosition + matchedData.SelectedText.Length);
                matchedData.SearchMiddleFromPos = -1;
            }
            return 0;
        }

	    /// <summary>
	    /// Only direct text children are tried, in order. The first one whose normalized text
	    /// contains the link text and whose context matches gets the link, and the method returns
	    /// at once. It returns false when none match.
	    /// </summary>
	    private bool InsertXrefElement(XmlNodeList childNodes, Ref xref)
	    {
	        for (int i = 0, len = childNodes.Count; i < len; i++)
	        {
	            XmlNode childNode = childNodes[i];
	            if (childNode.NodeType == XmlNodeType.Text)
	            {
	                string nodeValue = TermStringNormalization.Normalize(childNode.Value);
	                if (nodeValue.IndexOf(xref.Value, StringComparison.Ordinal) != -1)
	                {
	                    MatchedValue matchedData = TryToMatchCurrentValue(xref, childNode);
	                    if (matchedData.IsValid)
	                    {	
                            InsertMiddleXrefElement(childNode, xref, matchedData.Before, matchedData.After);
	                        return true;
	                    }
	                }
	            }
	        }
	        return false;
	    }
	}
}
