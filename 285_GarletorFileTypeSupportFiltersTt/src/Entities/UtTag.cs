using System;
using Garletor.FileTypeSupport.Filters.Ttx.Common;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    /// <summary>
    /// Wraps the text of a single ut node and reads its display text, position type, edge styles
    /// and inner content from the node's attributes and markup.
    /// </summary>
    public class UtTag
    {
        private bool _isExternal;

        public UtTagPositionType TagPositionType { get; private set; }

        /// <summary>
        /// The display text of the tag containing the tag name and attributes. Placeholders for the formatting tag are not part of the display text.
        /// </summary>
        public string DisplayText { get; private set; }

        /// <summary>
        /// The full text of the ut node.
        /// </summary>
        public string TagText { get; private set; }

        /// <summary>
        /// The TagInnerContent is the content between the opening and the closing markup of the ut node.
        /// </summary>
        public string TagInnerContent { get; private set; }

        public EdgeType RightEdge { get; private set; }

        public EdgeType LeftEdge { get; private set; }

        /// <summary>
        /// A null node text returns early, leaving every property at its default and
        /// TagPositionType at the enum's default value.
        /// </summary>
        public UtTag(string utNodeText)
        {
            if (utNodeText == null)
            {
                return;
            }

            TagText = utNodeText;

            DisplayText = TtxHelper.GetAttributeValue(utNodeText, "DisplayText");

            // The Type attribute is read here and again just below, once to set the external flag
            // and once to work out the position.
            _isExternal = TtxHelper.GetAttributeValue(utNodeText, "Type") == "external";

            var type = TtxHelper.GetAttributeValue(utNodeText, "Type");
            TagPositionType = GetTagPositionType(type);
        }

        /// <summary>
        /// This overload also fills TagInnerContent and both edges, which the other constructor
        /// leaves unset.
        /// </summary>
        public UtTag(string utNodeText, bool isExternal)
        {
            if (utNodeText == null)
            {
                return;
            }

            TagText = utNodeText;

            _isExternal = isExternal;

            DisplayText = TtxHelper.GetAttributeValue(utNodeText, "DisplayText");

            var type = TtxHelper.GetAttributeValue(utNodeText, "Type");
            TagPositionType = GetTagPositionType(type);

            TagInnerContent = GetTagContent(utNodeText);

            //set the edge types
            var rightAttributeValue = TtxHelper.GetAttributeValue(utNodeText, "RightEdge");
            RightEdge = GetEdgeType(rightAttributeValue);
            var leftAttributeValue = TtxHelper.GetAttributeValue(utNodeText, "LeftEdge");
            LeftEdge = GetEdgeType(leftAttributeValue);
        }

        /// <summary>
        /// This uses the TTX standard for the Type attribute value.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static UtTagPositionType GetTagPositionType(string type)
        {
            //if no Type attribute exists then this is a standalone tag
            if (string.IsNullOrEmpty(type))
            {
                // A missing or empty Type value counts as standalone, so tags without the
                // attribute are never Unknown.
                return UtTagPositionType.Standalone;
            }

            if (type.Equals("start", StringComparison.InvariantCultureIgnoreCase))
            {
                return UtTagPositionType.Start;
            }
            if (type.Equals("end", StringComparison.InvariantCultureIgnoreCase))
            {
                return UtTagPositionType.End;
            }

            // Any Type value other than start or end, external included, maps to Unknown.
            return UtTagPositionType.Unknown;
        }

        /// <summary>
        /// A missing attribute and an unrecognised value both give Unknown; matching ignores case.
        /// </summary>
        private static EdgeType GetEdgeType(string edge)
        {
            if (string.IsNullOrEmpty(edge))
            {
                return EdgeType.Unknown;
            }
            if (edge.Equals("angle", StringComparison.InvariantCultureIgnoreCase))
            {
                return EdgeType.Angle;
            }
            if (edge.Equals("split", StringComparison.InvariantCultureIgnoreCase))
            {
                return EdgeType.Split;
            }
            return EdgeType.Unknown;            
        }

        /// <summary>
        /// Takes the text between the first '&gt;' and the last '&lt;'. For
        /// "&lt;ut&gt;ab&lt;/ut&gt;" the start is 3 and the end is 6, giving 2 characters, "ab".
        /// </summary>
        private static string GetTagContent(string utNodeText)
        {
            //search for the character > indicating the content start tag  - if not one then empty content
            var contentStartTag = utNodeText.IndexOf('>');

            //search for the character < indicating the content end tag  - if not one then empty content
            var contentEndTag = utNodeText.LastIndexOf('<');

            // The test needs at least two characters of content: for "<ut>a</ut>" start+1 is 4 and
            // end-1 is 4, so the single character is dropped and null is returned.
            if (contentStartTag != -1 && contentEndTag != -1 && ((contentStartTag + 1) < (contentEndTag - 1)))
            {
                int totalContent = contentEndTag - contentStartTag - 1;
                return utNodeText.Substring(contentStartTag + 1, totalContent);
            }

            return null;
        }
    }
}
