/*
 * Tests a term against a filter definition whose content is an XML wrapper holding an XSL
 * stylesheet plus condition operators. Format swaps the Source and Target placeholders for the
 * real languages, FixXsl adds parentheses around tag-group selections in with-param tags, and the
 * result is parsed. The stylesheet under Filter is compiled and applied to the term's XML.
 * Evaluate then folds the string of 0 and 1 characters that the transform emits into one boolean,
 * using the prevOp operators read from the cond elements.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Garletor.MultiTerm.Client.TerminologyProvider.Entry;
using ILanguage = Garletor.Terminology.TerminologyProvider.Core.ILanguage;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// Implements the formatting required when executing a filter definition
    /// </summary>
    internal static class FilterDefinitionContentFormatter
    {
        /// <summary>
        /// Length of the text &lt;xsl:with-param, used to step the search past each match in
        /// FixXsl.
        /// </summary>
        private const int WithParamTagLength = 15;
        private const int CGEndTagLength = 4;

        private const string NoContentSetForFilter = "No Content set for the filter";

        /// <summary>
        /// Determines if the specified term meets the criteria specified in the specified filter definition
        /// </summary>
        /// <param name="term"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="filterContent"></param>
        /// <returns>True if the term meets the criteria, false otherwise</returns>
        public static bool Format( MultiTermEntryTerm term, ILanguage source, ILanguage target, string filterContent)
        {
            if( filterContent == null)
            {
                throw new InvalidOperationException( NoContentSetForFilter);
            }

            string filterXML = FormatContent( source, target, filterContent);
            filterXML = FixXsl( filterXML);
            XmlDocument filterXSLDoc = new XmlDocument();
            filterXSLDoc.LoadXml( filterXML);

            byte[] nodeOperators = null;
            // nodeOperators stays null when no cond element has a prevOp attribute; otherwise it
            // holds one number per cond, in document order.
            if( filterXSLDoc.DocumentElement.SelectNodes("Object/Paths/cond/@prevOp").Count != 0)
            {
                int i = 0;
                XmlNodeList prevOperators = filterXSLDoc.DocumentElement.SelectNodes("Object/Paths/cond/@prevOp");
                nodeOperators = new byte[prevOperators.Count];
                foreach ( XmlNode attr in prevOperators)
                {
                    // Only the first character of each prevOp value is used, converted from a
                    // digit character to its number.
                    nodeOperators[i++] = ( byte) (attr.InnerText[0] - '0');
                }
            }

            // The first child of Filter is taken as the whole stylesheet and serialized back to
            // text so it can be loaded through a reader.
            string filterXslContent = filterXSLDoc.DocumentElement.SelectSingleNode( "Filter").FirstChild.OuterXml;
            using( MemoryStream ms = new MemoryStream( 2048))
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes( filterXslContent);
                ms.Write( bytes, 0, bytes.Length);
                ms.Seek( 0, SeekOrigin.Begin);

                using( XmlTextReader reader = new XmlTextReader( ms))
                {
                    // With XmlResolver set to null, no external resources referenced by the
                    // stylesheet are fetched while loading.
                    reader.XmlResolver = null;
                    XslCompiledTransform transform = new XslCompiledTransform();
                    transform.Load( reader);

                    using( MemoryStream conceptStream = new MemoryStream( 4096))
                    {
                        bytes = Encoding.UTF8.GetBytes( term.XmlContent);
                        conceptStream.Write( bytes, 0, bytes.Length);
                        conceptStream.Seek( 0, SeekOrigin.Begin);

                        using( XmlTextReader textReader = new XmlTextReader( conceptStream))
                        {
                            textReader.XmlResolver = null;
                            var xmlDocument = new System.Xml.XPath.XPathDocument( textReader);
                            StringBuilder result = new StringBuilder();

                            using( StringWriter writer = new StringWriter( result))
                            {
                                transform.Transform( xmlDocument, null, writer);
                                return Evaluate( result.ToString(), nodeOperators);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Combines the condition results left to right, with nodeOperators[i + 1] joining result i
        /// to result i + 1. Operator 0 acts as OR and returns true at once if the left side is 1;
        /// any other operator acts as AND. For example, output 011 with operators 1 and 0 at
        /// indexes 1 and 2 computes 0 AND 1 as 0, then 0 OR 1 as 1, and returns true. A
        /// one-character output returns true only if it is 1, and an empty output returns false.
        /// </summary>
        private static bool Evaluate(string filterResult, byte[] nodeOperators)
        {
            if( filterResult.Length == 0)
                return false;

            var arr = filterResult.ToCharArray();

            // First char calculation.
            arr[0] -= '0';
            
            for (int i = 0; i < arr.Length - 1; i++)
            {
                bool intermediateResult = ( arr[ i] == 1) ? true : false;

                if (intermediateResult && (nodeOperators[ i + 1] == 0)) 
                    return true;

                // For OR with a false left side, the result rests on the next condition alone, so
                // its character is just converted to a number and carried forward.
                if (!intermediateResult && (nodeOperators[ i + 1] == 0))
                {
                    arr[i + 1] -= '0';
                }
                else
                {
                    intermediateResult = intermediateResult && (((arr[ i + 1] - '0') == 1) ? true : false);
                    // The AND result replaces the next slot as the number 0 or 1, so processed
                    // slots hold numbers while later slots still hold characters.
                    arr[ i + 1] = (char)((intermediateResult == true) ? 1 : 0);
                }
            }

            return (arr[ arr.Length - 1] == 1) ? true : false;
        }
        
        /// <summary>
        /// Formats the contents of the value.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="filterContent">Content Attribute</param>
        /// <returns>A string containing the new format of the content with language code</returns>
        private static string FormatContent(ILanguage source, ILanguage target, string filterContent)
        {
            if (filterContent == null)
            {
                throw new InvalidOperationException(NoContentSetForFilter);
            }

            // Each placeholder clause uses Source (or Target) for both type and lang. It is
            // replaced with the language's Name and Locale in the same clause shape, so the
            // surrounding filter text still fits.
            string sourceMark = string.Format(CultureInfo.InvariantCulture,
                                              "l/@type='{0}' and l/@lang='{1}", "Source", "Source");

            string sourceValue = string.Format(CultureInfo.InvariantCulture, 
				"l/@type='{0}' and l/@lang='{1}", source.Name, source.Locale);

            string filterXML = filterContent.Replace(sourceMark, sourceValue);

            string targetMark = string.Format(CultureInfo.InvariantCulture,
                                              "l/@type='{0}' and l/@lang='{1}", "Target", "Target");

            string targetValue = string.Format(CultureInfo.InvariantCulture, 
			    "l/@type='{0}' and l/@lang='{1}", target.Name, target.Locale);

            return filterXML.Replace(targetMark, targetValue);
	    }

        private static string FixXsl(string co_filterXML)
        {
            int nIndexWithParam = 0;
            int nIndexSlEndTag = 0;
            int nIndextG = 0;
            int nIndexClose = 0;
            int nSearchStart = 0;

            // Visits each <xsl:with-param in turn; the loop ends when none remain or when no
            // /tG[position() follows the current one at all.
            while ((nIndexWithParam = co_filterXML.IndexOf("<xsl:with-param", nSearchStart)) != -1)
            {
                nSearchStart = nIndexWithParam + WithParamTagLength;
                nIndexSlEndTag = co_filterXML.IndexOf("/>", nIndexWithParam + WithParamTagLength);

                // If there are no tag groups, then it is OK.

                nIndextG = co_filterXML.IndexOf("/tG[position()", nIndexWithParam + WithParamTagLength);
                if (nIndextG == -1)
                {
                    break;
                }
                // Found the start tag group -> no "( )" assert exclusions allowed !!

                if (nIndextG < nIndexSlEndTag)
                {
                    // When a tag-group step lies inside this with-param tag, before its closing
                    // />, an opening parenthesis is inserted at the next /cG and a closing one
                    // four characters past where the /tG match began.
                    nIndexClose = co_filterXML.IndexOf("/cG", nIndexWithParam + WithParamTagLength);
                    co_filterXML = co_filterXML.Insert(nIndexClose, "(");
                    co_filterXML = co_filterXML.Insert(nIndextG + CGEndTagLength, ")");
                }
            }
            return co_filterXML;
        }        
    }
}
