/*
 * Keeps the df nodes the reader is inside as a list: AddDfNode appends one and
 * RemoveLastAddedDfNode drops the last. Each read of FormattingGroup builds a new group from the
 * attributes of all the open nodes. The class also holds a single piece of text, the start tag of
 * the last df added with its flag set. ConsumeLastDfFormattingText hands that text out once and
 * then clears it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    /// <summary>
    /// The df nodes open at the reader's position, innermost last; their attributes together give
    /// the formatting of the text read now.
    /// </summary>
    public class TtxFormattingProperties : ITtxFormattingProperties
    {
        private class DfEntry
        {
            public XmlParsedNode Node;
            public string Whitespaces;
        }

        /// <summary>
        /// Maps each df attribute name to the formatting it sets. Apart from Superscript and
        /// Subscript, any attribute not listed here adds no formatting.
        /// </summary>
        private static readonly Dictionary<string, string> DfAttributeFormatting = new Dictionary<string, string>
        {
            { "Bold", Bold.Name },
            { "Italic", Italic.Name },
            { "Underline", Underline.Name },
            { "Strikethrough", Strikethrough.Name },
            { "Font", FontName.Name },
            { "Size", FontSize.Name },
            { "Color", TextColor.Name }
        };

        private readonly IFormattingItemFactory _formattingItemFactory;
        private readonly List<DfEntry> _dfNodes = new List<DfEntry>();
        private string _lastDfFormattingText;

        public TtxFormattingProperties(IFormattingItemFactory formattingItemFactory)
        {
            _formattingItemFactory = formattingItemFactory;
        }

        public IFormattingGroup FormattingGroup
        {
            get
            {
                var formatting = _formattingItemFactory.CreateFormatting();
                // Nodes are visited in the order they were added, outermost first. So if an outer
                // df has Size 10 and an inner one has Size 12, the group ends up with 12.
                foreach (var attribute in _dfNodes.SelectMany(df => df.Node.Attributes))
                {
                    var item = CreateFormattingItem(attribute);
                    if (item != null)
                    {
                        // An inner df overrides what an outer one set.
                        formatting[item.FormattingName] = item;
                    }
                }
                return formatting;
            }
        }

        public void AddDfNode(XmlParsedNode dfNode, string whitespaces, bool dfIsNotIgnored)
        {
            _dfNodes.Add(new DfEntry { Node = dfNode, Whitespaces = whitespaces });
            if (dfIsNotIgnored)
            {
                // A df that holds a tag keeps its start tag, so the tag can be written back inside it.
                _lastDfFormattingText = dfNode.ToString();
            }
        }

        public void RemoveLastAddedDfNode(string whitespaces)
        {
            // A removal with no df open is ignored instead of throwing.
            if (_dfNodes.Count > 0)
            {
                _dfNodes.RemoveAt(_dfNodes.Count - 1);
            }
        }

        public string ConsumeLastDfFormattingText()
        {
            // After a read the text is null until the next flagged AddDfNode or
            // SetLastDfFormattingText, so each start tag reaches at most one caller.
            var text = _lastDfFormattingText;
            _lastDfFormattingText = null;
            return text;
        }

        public void SetLastDfFormattingText(string dfFormatting)
        {
            _lastDfFormattingText = dfFormatting;
        }

        private IFormattingItem CreateFormattingItem(XmlParsedNodeAttribute attribute)
        {
            if (attribute.Name == "Superscript" || attribute.Name == "Subscript")
            {
                // Superscript and Subscript both give a text position item whose value is the
                // attribute's name, and only when the value is on in any case. Superscript="off"
                // adds nothing.
                return IsOn(attribute.Value) ? _formattingItemFactory.CreateFormattingItem(TextPosition.Name, attribute.Name) : null;
            }

            string formattingName;
            // Values are passed on as written in the file, with no conversion.
            return DfAttributeFormatting.TryGetValue(attribute.Name, out formattingName)
                ? _formattingItemFactory.CreateFormattingItem(formattingName, attribute.Value)
                : null;
        }

        private static bool IsOn(string value)
        {
            return string.Equals(value, "on", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
