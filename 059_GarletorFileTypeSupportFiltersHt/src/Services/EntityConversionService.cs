using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Services
{
    /// <summary>
    /// Turns the references of a page's text into characters as the entity settings say, and characters back into
    /// references: a character reference is always read as its character; a named entity whose mapping is read is its
    /// character, any other stays a reference of its own. When writing, &amp;, &lt; and &gt; are always references,
    /// and each character whose mapping is written becomes its named entity.
    /// </summary>
    internal class EntityConversionService
    {
        private static readonly Regex Reference = new Regex(@"&(#[0-9]+|#[xX][0-9a-fA-F]+|[A-Za-z][A-Za-z0-9]*);");

        private readonly Dictionary<string, char> _read;
        private readonly Dictionary<char, string> _write = new Dictionary<char, string>();

        public EntityConversionService(EntitySettings settings)
        {
            _read = settings.ActiveMappings(false).GroupBy(mapping => mapping.Name).ToDictionary(group => group.Key, group => group.First().Character);
            foreach (var mapping in settings.ActiveMappings(true))
            {
                if (!_write.ContainsKey(mapping.Character))
                {
                    _write.Add(mapping.Character, mapping.Name);
                }
            }
        }

        /// <summary>
        /// The text in parts: text (its references read) and the references that stay as they are.
        /// </summary>
        public IEnumerable<TextPart> Decode(string text)
        {
            var plain = new StringBuilder();
            var position = 0;
            foreach (Match match in Reference.Matches(text))
            {
                plain.Append(text, position, match.Index - position);
                position = match.Index + match.Length;
                var name = match.Groups[1].Value;
                char character;
                if (name[0] == '#')
                {
                    var code = name.Length > 1 && (name[1] == 'x' || name[1] == 'X')
                        ? int.Parse(name.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                        : int.Parse(name.Substring(1), CultureInfo.InvariantCulture);
                    plain.Append(char.ConvertFromUtf32(code));
                }
                else if (_read.TryGetValue(name, out character))
                {
                    plain.Append(character);
                }
                else
                {
                    if (plain.Length > 0)
                    {
                        yield return new TextPart(plain.ToString(), false);
                        plain.Clear();
                    }
                    yield return new TextPart(match.Value, true);
                }
            }
            plain.Append(text, position, text.Length - position);
            if (plain.Length > 0)
            {
                yield return new TextPart(plain.ToString(), false);
            }
        }

        public string Encode(string text)
        {
            var encoded = new StringBuilder(text.Length);
            foreach (var character in text)
            {
                string name;
                switch (character)
                {
                    case '&':
                        encoded.Append("&amp;");
                        break;
                    case '<':
                        encoded.Append("&lt;");
                        break;
                    case '>':
                        encoded.Append("&gt;");
                        break;
                    default:
                        if (_write.TryGetValue(character, out name))
                        {
                            encoded.Append('&').Append(name).Append(';');
                        }
                        else
                        {
                            encoded.Append(character);
                        }
                        break;
                }
            }
            return encoded.ToString();
        }

        internal class TextPart
        {
            public TextPart(string text, bool isReference)
            {
                Text = text;
                IsReference = isReference;
            }

            public string Text { get; }

            public bool IsReference { get; }
        }
    }
}
