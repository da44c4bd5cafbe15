/*
 * Reads the document in one forward pass. At each "<" it tries to read markup. Characters that
 * start no markup are added to the pending text run, and that run is written out as a text entity
 * before the next piece of markup and at the end of the document. Script and style content is
 * handled specially: after their start tag, everything up to the next matching end-tag prefix
 * becomes one text entity. A new tokenizer is made for each document, because the reader position
 * is instance state.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl
{
    /// <summary>
    /// Splits an HTML document into its entities, in order and without gaps, so that the text between two entity
    /// positions is the entity as it stands in the document: start and end tags with their attributes, text,
    /// comments (with doctypes, CDATA sections and XML declarations) and server-side script (&lt;% %&gt;, &lt;? ?&gt;).
    /// The content of script and style elements is one text entity, as no markup is read in it. A "&lt;" that starts
    /// no markup is text.
    /// </summary>
    internal class HtmlTokenizer
    {
        /// <summary>
        /// Matched without regard to case, so SCRIPT and Style also have raw text content.
        /// </summary>
        private static readonly HashSet<string> RawTextElements = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "script", "style" };

        private readonly string _html;
        /// <summary>
        /// The index of the next character to read. ReadMarkup and the methods it calls move it
        /// past the entity they return, and leave it unchanged when they return null.
        /// </summary>
        private int _position;

        private HtmlTokenizer(string html)
        {
            _html = html;
        }

        /// <summary>
        /// Whether the element's content is not HTML (script, style).
        /// </summary>
        public static bool HasRawTextContent(string elementName) => elementName != null && RawTextElements.Contains(elementName);

        public static List<Entity> Tokenize(string html)
        {
            return new HtmlTokenizer(html).Read();
        }

        /// <summary>
        /// Trace: for "a&lt;b&gt;c", the "a" is skipped at 0. The tag at 1 ends at 4, so Text(0,1)
        /// "a" is written, then "&lt;b&gt;". The trailing "c" is written as Text(4,5) after the
        /// loop.
        /// </summary>
        private List<Entity> Read()
        {
            var entities = new List<Entity>();
            var textStart = 0;
            while (_position < _html.Length)
            {
                var start = _position;
                var entity = _html[_position] == '<' ? ReadMarkup() : null;
                if (entity == null)
                {
                    // There is no markup here, so this one character stays in the pending text
                    // run, which still starts at textStart.
                    _position = start + 1;
                    continue;
                }

                // Pending text is written before the entity, so entities stay in document order.
                if (textStart < start)
                {
                    entities.Add(Text(textStart, start));
                }
                entities.Add(entity);

                if (entity.EntityType == EntityType.StartTag && !entity.IsSelfClosing && HasRawTextContent(entity.Name))
                {
                    // For "<script>x</script>", the search starts at 8 and finds 9, so "x" becomes
                    // one text entity. The end tag is then read normally on the next pass.
                    var end = _html.IndexOf("</" + entity.Name, _position, StringComparison.OrdinalIgnoreCase);
                    // If no end tag follows, the rest of the document is the element's content.
                    end = end < 0 ? _html.Length : end;
                    if (end > _position)
                    {
                        entities.Add(Text(_position, end));
                    }
                    _position = end;
                }
                // The next text run starts after the entity, or after the raw text content.
                textStart = _position;
            }
            if (textStart < _html.Length)
            {
                entities.Add(Text(textStart, _html.Length));
            }
            return entities;
        }

        private Entity Text(int start, int end)
        {
            return new Entity { EntityType = EntityType.Text, Position = start, Content = _html.Substring(start, end - start) };
        }

        /// <summary>
        /// The markup that starts at the reader's "&lt;", or null where none does.
        /// </summary>
        private Entity ReadMarkup()
        {
            var start = _position;
            // The order of these checks matters. "<!--", "<![CDATA[" and "<?xml" must be tried
            // before the shorter "<!" and "<?", or they would be read with the wrong end delimiter
            // or type.
            if (StartsWith("<!--"))
            {
                return Delimited(EntityType.Comment, "-->", start);
            }
            if (StartsWith("<![CDATA["))
            {
                return Delimited(EntityType.Comment, "]]>", start);
            }
            if (StartsWith("<?xml"))
            {
                return Delimited(EntityType.Comment, "?>", start);
            }
            if (StartsWith("<%"))
            {
                return Delimited(EntityType.ServerSideScript, "%>", start);
            }
            if (StartsWith("<?"))
            {
                return Delimited(EntityType.ServerSideScript, "?>", start);
            }
            if (StartsWith("<!"))
            {
                return Delimited(EntityType.Comment, ">", start);
            }
            // An end tag needs a letter after "</". Otherwise, as in "</ ", the "<" falls through
            // to the later checks and may end up as text.
            if (StartsWith("</") && start + 2 < _html.Length && char.IsLetter(_html[start + 2]))
            {
                var close = _html.IndexOf('>', start);
                if (close < 0)
                {
                    // Without a ">" the "<" is text, and reading goes on with the next character.
                    return null;
                }
                _position = close + 1;
                return new Entity { EntityType = EntityType.EndTag, Position = start, Name = ReadName(start + 2), Content = _html.Substring(start, _position - start) };
            }
            // A start tag needs a letter right after "<", so "< b" or "<5" is text.
            if (start + 1 < _html.Length && char.IsLetter(_html[start + 1]))
            {
                return ReadStartTag(start);
            }
            return null;
        }

        private Entity Delimited(EntityType type, string end, int start)
        {
            // The search starts at start+2, so "<!-->" is a complete comment: "-->" is found at
            // index 2.
            var close = _html.IndexOf(end, start + 2, StringComparison.Ordinal);
            // Unclosed markup of this kind runs to the end of the document.
            _position = close < 0 ? _html.Length : close + end.Length;
            return new Entity { EntityType = type, Position = start, Content = _html.Substring(start, _position - start) };
        }

        private Entity ReadStartTag(int start)
        {
            var entity = new Entity { EntityType = EntityType.StartTag, Position = start, Name = ReadName(start + 1) };
            // Attributes are read right after the name. ReadName stops at the first character that
            // is not allowed in a name, and that character is read as the start of an attribute.
            var i = start + 1 + entity.Name.Length;
            while (i < _html.Length)
            {
                var c = _html[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '>')
                {
                    _position = i + 1;
                    entity.Content = _html.Substring(start, _position - start);
                    return entity;
                }
                else if (c == '/' && i + 1 < _html.Length && _html[i + 1] == '>')
                {
                    entity.IsSelfClosing = true;
                    _position = i + 2;
                    entity.Content = _html.Substring(start, _position - start);
                    return entity;
                }
                else
                {
                    // ReadAttribute always moves at least one character forward, so this loop
                    // ends.
                    i = ReadAttribute(entity, i);
                }
            }
            // A tag that never closes is text.
            return null;
        }

        private int ReadAttribute(Entity entity, int i)
        {
            var nameStart = i;
            while (i < _html.Length && !char.IsWhiteSpace(_html[i]) && _html[i] != '=' && _html[i] != '>' && !(_html[i] == '/' && i + 1 < _html.Length && _html[i + 1] == '>'))
            {
                i++;
            }
            // The name is never empty. When the reader stands on "=", as in <a =x>, the "=" itself
            // becomes a one-character name and the reader moves past it.
            var attribute = new EntityAttribute { Name = _html.Substring(nameStart, Math.Max(1, i - nameStart)), Type = AttributeType.Original };
            // This keeps the one-character step when the name loop did not move.
            i = Math.Max(i, nameStart + 1);
            var afterName = i;
            while (i < _html.Length && char.IsWhiteSpace(_html[i]))
            {
                i++;
            }
            // A value follows only an "=". In <a =x>, the "=" name has no "=" after it, so "x" is
            // then read as a second attribute.
            if (i < _html.Length && _html[i] == '=')
            {
                i++;
                while (i < _html.Length && char.IsWhiteSpace(_html[i]))
                {
                    i++;
                }
                if (i < _html.Length && (_html[i] == '"' || _html[i] == '\''))
                {
                    attribute.Quote = _html[i];
                    // An unclosed quote takes the rest of the document as the value. The reader is
                    // left at the end, so ReadStartTag returns null and the whole tag is text.
                    var close = _html.IndexOf(attribute.Quote, i + 1);
                    close = close < 0 ? _html.Length : close;
                    attribute.Value = _html.Substring(i + 1, close - i - 1);
                    i = Math.Min(_html.Length, close + 1);
                }
                else
                {
                    var valueStart = i;
                    // An unquoted value stops only at whitespace or ">".
                    while (i < _html.Length && !char.IsWhiteSpace(_html[i]) && _html[i] != '>')
                    {
                        i++;
                    }
                    attribute.Value = _html.Substring(valueStart, i - valueStart);
                }
            }
            else
            {
                // With no "=", the reader goes back to the end of the name, and the value stays
                // null. The whitespace that was skipped is read again by ReadStartTag.
                i = afterName;
            }
            entity.Attributes.Add(attribute);
            return i;
        }

        private string ReadName(int start)
        {
            var end = start;
            // Names may hold letters, digits, "-", ":", "_" and ".". This covers names such as
            // "my-el" or "xml:lang".
            while (end < _html.Length && (char.IsLetterOrDigit(_html[end]) || _html[end] == '-' || _html[end] == ':' || _html[end] == '_' || _html[end] == '.'))
            {
                end++;
            }
            return _html.Substring(start, end - start);
        }

        private bool StartsWith(string value)
        {
            // Compares at most value.Length characters at the reader. When fewer characters
            // remain, the result is unequal, so no check reads past the end of the document.
            return string.CompareOrdinal(_html, _position, value, 0, value.Length) == 0;
        }
    }
}
