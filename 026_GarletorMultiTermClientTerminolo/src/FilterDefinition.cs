/*
 * Represents a termbase filter read from a catalog node and tests single terms against it. Filter
 * needs Content set first. It swaps the Source and Target placeholders in Content for the real
 * indexes, patches positional paths, then runs the XSLT stored in Content over the term's XML. The
 * transform outputs one digit per condition, and Evaluate combines those digits left to right,
 * using the prevOp operators read from the same XML.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using Garletor.Terminology.TerminologyProvider.Core;


namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class FilterDefinition : IFilterDefinition
    {
        /// <summary>
        /// Every attribute read here must be present: GetNamedItem returns null for a missing one,
        /// and the constructor then throws. IsSystemObject is true only for "1", ReadOnly is true
        /// only for "0", and the name is the node's text.
        /// </summary>
        public FilterDefinition(XmlNode catalogXmlNode)
        {
            Active = false;
            Description = catalogXmlNode.Attributes.GetNamedItem("descr").InnerText;
            ID = Convert.ToInt32(catalogXmlNode.Attributes.GetNamedItem("ObjID").InnerText);
            IsSystemObject = catalogXmlNode.Attributes.GetNamedItem("IsSystemObject").InnerText == "1";
            Name = catalogXmlNode.InnerText;
            Owner = catalogXmlNode.Attributes.GetNamedItem("owner").InnerText;
            ReadOnly = catalogXmlNode.Attributes.GetNamedItem("RW").InnerText == "0";
        }

        #region IFilterDefinition Members
        public bool Active { get; set; }
        public string Content { get; set; }
        public string Description { get; private set; }
        public int ID { get; private set; }
        public bool IsSystemObject { get; private set; }
        public string Name { get; private set; }
        public string Owner { get; private set; }
        public bool ReadOnly { get; private set; }

        public bool Filter(EntryTerm term, IIndex source, IIndex target)
        {
            if (Content == null)
            {
                throw new Exception("No Content set for the filter");
            }

            String filterXML = FormatContent(source, target);
            filterXML = FixXsl(filterXML);

            _xmlFilterDoc = new XmlDocument();
            _xmlFilterDoc.LoadXml(filterXML);

            Byte[] nodeOperators = null;

            // Each prevOp contributes its first character as a digit. Evaluate treats operator i
            // as the link between result digits i-1 and i, so index 0 is never read.
            XmlNodeList node = _xmlFilterDoc.DocumentElement.SelectNodes("Object/Paths/cond/@prevOp");
            if (node.Count == 0)
            {
                nodeOperators = null;
            }
            else
            {
                int i = 0;
                nodeOperators = new byte[node.Count];
                foreach (XmlNode nd in node)
                {
                    nodeOperators[i++] = (byte)(nd.InnerText[0] - '0');
                }
            }

            // The stylesheet is the first child of the Filter element. It is compiled again on
            // every call and applied to the term's XML, and its whole text output goes to
            // Evaluate.
            String XSLTString = _xmlFilterDoc.DocumentElement.SelectSingleNode("Filter").FirstChild.OuterXml;

            using (MemoryStream XSLTStream = new MemoryStream(2048))
            {
                byte[] XSLTBytes = System.Text.Encoding.UTF8.GetBytes(XSLTString);
                XSLTStream.Write(XSLTBytes, 0, XSLTBytes.Length);
                XSLTStream.Seek(0, SeekOrigin.Begin);

                using (XmlTextReader XSLTReader = new XmlTextReader(XSLTStream))
                {
                    XslCompiledTransform XSLT = new XslCompiledTransform();
                    XSLT.Load(XSLTReader);

                    using (MemoryStream ConceptStream = new MemoryStream(4096))
                    {
                        XSLTBytes = System.Text.Encoding.UTF8.GetBytes(term.XmlContent);
                        ConceptStream.Write(XSLTBytes, 0, XSLTBytes.Length);
                        ConceptStream.Seek(0, SeekOrigin.Begin);

                        using (XmlTextReader ConceptReader = new XmlTextReader(ConceptStream))
                        {
                            XPathDocument XMLDoc = new XPathDocument(ConceptReader);

                            StringBuilder output_string = new StringBuilder();

                            using (StringWriter outwriter = new StringWriter(output_string))
                            {
                                XSLT.Transform(XMLDoc, null, outwriter);

                                return Evaluate(output_string.ToString(), nodeOperators);
                            }
                        }
                    }
                }
            }
        }
        #endregion IFilterDefinition Members

        private XmlDocument _xmlFilterDoc;
        
        /// <summary>
        /// Folds a string of '0'/'1' result digits from left to right. An operator of 0 closes the
        /// current group: a true group returns true at once, otherwise folding restarts from the
        /// next digit. Any other operator ANDs the next digit into the running value. For example,
        /// "101" with operators x,1,0 gives 1 and 0 = 0, then the 0 operator starts over from 1, so
        /// the result is true.
        /// </summary>
        private bool Evaluate(String filterResult, Byte[] nodeOperators)
        {
            if (filterResult.Length == 0)
            {
                return false;
            }

            char[] charArray = filterResult.ToCharArray();
            // Digits are turned into the char values 0 and 1 in place, one position ahead of the
            // loop, so each step can compare against (char)1.
            charArray[0] -= '0';

            for (int pos = 0; pos < charArray.Length - 1; pos++)
            {
                bool condition = charArray[pos] == (char)1;
                if (condition && nodeOperators[pos + 1] == 0)
                {
                    return true;
                }
                else if (!condition && nodeOperators[pos + 1] == 0)
                {
                    charArray[pos + 1] -= '0';
                    continue;
                }

                condition &= charArray[pos + 1] - '0' == (char)1;
                charArray[pos + 1] = (char)((condition) ? 1 : 0);

            }
            return charArray[charArray.Length - 1] == (char)1;
        }

        private String FormatContent(IIndex source, IIndex target)
        {
            if (Content == null)
            {
                throw new Exception("No Content set for the filter");
            }
            //Temporary fix to replace language codes
            string SourceLanguageString = "l/@type='" + "Source" + "' and l/@lang='" + "Source";
            string sourceLanguageString = "l/@type='" + source.Name + "' and l/@lang='" + source.Locale;
            string Temp = Content.Replace(SourceLanguageString, sourceLanguageString);

            string TargetLanguageString = "l/@type='" + "Target" + "' and l/@lang='" + "Target";
            string targetLanguageString = "l/@type='" + target.Name + "' and l/@lang='" + target.Locale;
            return Temp.Replace(TargetLanguageString, targetLanguageString);
        }

        /// <summary>
        /// For each xsl:with-param whose path selects a positional tG after a cG, turns
        /// /cG.../tG[position()...] into (/cG.../tG)[position()...]. With the parentheses, XPath
        /// counts the position across the whole node set instead of per parent. The 15 skipped
        /// characters are the length of "&lt;xsl:with-param".
        /// </summary>
        private String FixXsl(String co_filterXML)
        {
            int start_pos = 0;
            int end_point = 0;
            int insert_pos = 0;
            int found_point = 0;
            int search_pos = 0;

            while ((start_pos = co_filterXML.IndexOf("<xsl:with-param", search_pos)) != -1)
            {
                end_point = co_filterXML.IndexOf("/>", start_pos + 15);
                found_point = co_filterXML.IndexOf("/tG[position()", start_pos + 15);

                // Scanning stops as soon as no positional tG path remains anywhere after the
                // current parameter.
                if (found_point == -1)
                    break;

                if (found_point < end_point)
                {
                    insert_pos = co_filterXML.IndexOf("/cG", start_pos + 15);
                    if (insert_pos != -1 && insert_pos < found_point)
                    {
                        co_filterXML = co_filterXML.Insert(insert_pos, "(");
                        // found_point + 4 lies past the inserted "(" and the three characters of
                        // /tG, so the ")" lands just before the predicate.
                        co_filterXML = co_filterXML.Insert(found_point + 4, ")");
                        end_point += 2;
                    }
                }
                search_pos = start_pos + 15;
            }
            return co_filterXML;
        }
    }
}
