/*
 * Extracts element, attribute list and entity declarations from DTD text into DtdNode objects.
 * Parse strips comments, finds each declaration with one regex and passes its body to a reader
 * chosen by kind. The element and attribute list readers share one node per element name through
 * GetOrAddElement, so attributes declared before their element still land on it. Entity nodes are
 * added once per declaration, with no merging.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter
{
    /// <summary>
    /// Reads the element, attribute list and internal entity declarations of a DTD (or of a
    /// DOCTYPE's internal subset). Attribute lists are joined to their element; parameter entities
    /// and external entities are not read.
    /// </summary>
    public class DtdParser
    {
        private static readonly Regex Comments = new Regex("<!--.*?-->", RegexOptions.Singleline);
        /// <summary>
        /// A body is any run of characters other than '&gt;' and quotes, or a quoted string taken
        /// whole, so a '&gt;' inside a literal such as "a&gt;b" does not end the declaration. The
        /// keywords match upper case only.
        /// </summary>
        private static readonly Regex Declarations = new Regex(@"<!(?<kind>ELEMENT|ATTLIST|ENTITY)\s+(?<body>(?:[^>""']|""[^""]*""|'[^']*')*)>", RegexOptions.Singleline);
        /// <summary>
        /// A name that starts with '%' fails to match, which skips parameter entities; a name
        /// followed by SYSTEM or PUBLIC instead of a quoted value fails too.
        /// </summary>
        private static readonly Regex Entity = new Regex(@"^(?<name>[^\s%]+)\s+(?:""(?<value>[^""]*)""|'(?<value>[^']*)')", RegexOptions.Singleline);
        private static readonly Regex Name = new Regex(@"^(?<name>[^\s(]+)\s*(?<rest>.*)$", RegexOptions.Singleline);
        /// <summary>
        /// For "(#PCDATA | b | c)*" this yields "#PCDATA", "b" and "c"; the keywords EMPTY and ANY
        /// are dropped in ReadElement.
        /// </summary>
        private static readonly Regex ContentNames = new Regex(@"#PCDATA|[^\s()|,?*+]+");
        private static readonly Regex CharacterReference = new Regex(@"^&#(?:x(?<hex>[0-9a-fA-F]+)|(?<decimal>[0-9]+));$");
        /// <summary>
        /// Picks the name out of each name, type and default triple; for "id ID #REQUIRED lang
        /// CDATA 'en'" it yields "id" and "lang".
        /// </summary>
        private static readonly Regex AttributeDefinition = new Regex(@"(?<name>[^\s]+)\s+(?:CDATA|ID|IDREF|IDREFS|ENTITY|ENTITIES|NMTOKEN|NMTOKENS|NOTATION\s*\([^)]*\)|\([^)]*\))\s+(?:#REQUIRED|#IMPLIED|(?:#FIXED\s+)?(?:""[^""]*""|'[^']*'))", RegexOptions.Singleline);

        public List<DtdNode> Parse(string dtdContent)
        {
            var nodes = new List<DtdNode>();
            // Comments are removed first so that declarations inside them are not read; null input
            // gives an empty list.
            var content = Comments.Replace(dtdContent ?? string.Empty, string.Empty);
            foreach (Match declaration in Declarations.Matches(content))
            {
                var body = declaration.Groups["body"].Value.Trim();
                switch (declaration.Groups["kind"].Value)
                {
                    case "ELEMENT":
                        ReadElement(body, nodes);
                        break;
                    case "ATTLIST":
                        ReadAttributeList(body, nodes);
                        break;
                    case "ENTITY":
                        ReadEntity(body, nodes);
                        break;
                }
            }
            return nodes;
        }

        private static void ReadElement(string body, List<DtdNode> nodes)
        {
            var match = Name.Match(body);
            if (!match.Success)
            {
                return;
            }
            var element = GetOrAddElement(match.Groups["name"].Value, nodes);
            foreach (Match child in ContentNames.Matches(match.Groups["rest"].Value))
            {
                // Names already listed are skipped, so repeated declarations of one element add
                // each child only once.
                if (child.Value != "EMPTY" && child.Value != "ANY" && !element.Children.Contains(child.Value))
                {
                    element.Children.Add(child.Value);
                }
            }
        }

        private static void ReadAttributeList(string body, List<DtdNode> nodes)
        {
            var match = Name.Match(body);
            if (!match.Success)
            {
                return;
            }
            var element = GetOrAddElement(match.Groups["name"].Value, nodes);
            foreach (Match attribute in AttributeDefinition.Matches(match.Groups["rest"].Value))
            {
                if (!element.Attributes.Contains(attribute.Groups["name"].Value))
                {
                    element.Attributes.Add(attribute.Groups["name"].Value);
                }
            }
        }

        private static void ReadEntity(string body, List<DtdNode> nodes)
        {
            var match = Entity.Match(body);
            if (!match.Success)
            {
                return;
            }
            var entity = new DtdNode(DtdNodeType.Entity, match.Groups["name"].Value);
            entity.Attributes.Add(ReadEntityValue(match.Groups["value"].Value));
            nodes.Add(entity);
        }

        /// <summary>
        /// A value that is one character reference gives the character's decimal code ("&amp;#169;"
        /// and "&amp;#xA9;" both give "169"); any other value is kept as written.
        /// </summary>
        private static string ReadEntityValue(string value)
        {
            var reference = CharacterReference.Match(value);
            if (!reference.Success)
            {
                return value;
            }
            // Hex digits are converted to a decimal number, while decimal digits are returned as
            // written, so "&#0169;" gives "0169".
            return reference.Groups["hex"].Success
                ? int.Parse(reference.Groups["hex"].Value, System.Globalization.NumberStyles.HexNumber).ToString(System.Globalization.CultureInfo.InvariantCulture)
                : reference.Groups["decimal"].Value;
        }

        private static DtdNode GetOrAddElement(string name, List<DtdNode> nodes)
        {
            // Only element nodes are searched, so an entity with the same name never takes an
            // element's place; a new node is appended, which keeps the order of first mention.
            var element = nodes.FirstOrDefault(node => node.Type == DtdNodeType.Element && node.Name == name);
            if (element == null)
            {
                element = new DtdNode(DtdNodeType.Element, name);
                nodes.Add(element);
            }
            return element;
        }
    }
}
