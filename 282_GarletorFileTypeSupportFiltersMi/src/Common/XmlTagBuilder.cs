/*
 * Assembles XML markup as text in two buffers. The start tag and its attributes go into one
 * buffer, while inner content and end tags go into the other. Build joins them with the start tag
 * first and then resets all state, so one instance can be reused for the next tag. Because the
 * buffers are separate, the order of calls between the two groups does not matter, but attributes
 * land in call order after the name written by StartTag or EmptyTag. That is why StartTag or
 * EmptyTag must come before any attribute call.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal class XmlTagBuilder
    {
        /// <summary>
        /// Holds inner content and end tags, in the order they are added, after the start tag.
        /// </summary>
        private readonly StringBuilder _tagStringBuilder;
        /// <summary>
        /// Holds the opening of the start tag plus its attributes; it is left open until Build
        /// appends the closing suffix.
        /// </summary>
        private readonly StringBuilder _startTagBuilder;
        /// <summary>
        /// Set by EmptyTag so that BuildStartTag closes the start tag with a slash; cleared again
        /// by CleanUp.
        /// </summary>
        private bool _isEmptyTag;

        public XmlTagBuilder()
        {
            _tagStringBuilder = new StringBuilder();
            _startTagBuilder = new StringBuilder();
        }

        /// <summary>
        /// Same as StartTag, except that the start tag is marked self-closing when built.
        /// </summary>
        public XmlTagBuilder EmptyTag(string name)
        {
            BeginStartTag(name);
            _isEmptyTag = true;
            return this;
        }

        public XmlTagBuilder StartTag(string name)
        {
            BeginStartTag(name);
            return this;
        }

        /// <summary>
        /// Writes straight into the content buffer, so an end tag can be built without any start
        /// tag.
        /// </summary>
        public XmlTagBuilder EndTag(string name)
        {
            _tagStringBuilder.AppendFormat(XmlTags.EndTagFormat, name); 
            return this;
        }

        public XmlTagBuilder AddAttribute(string name, string value)
        {
            _startTagBuilder.Append(' ');
            _startTagBuilder.AppendFormat(XmlTags.AttributeFormat, name, value);
            return this;
        }

        /// <summary>
        /// Appends attribute text exactly as given, without formatting it into a name and value
        /// pair.
        /// </summary>
        public XmlTagBuilder AddAttribute(string attribute, bool prependWhitespace = true)
        {
            if (prependWhitespace)
            {
                _startTagBuilder.Append(' ');
            }

            _startTagBuilder.Append(attribute);
            return this;
        }

        /// <summary>
        /// Appends a pre-formatted attribute string, with a space before it when asked.
        /// </summary>
        public XmlTagBuilder AddAttributePrependWhiteSpace(string attribute, bool prependWhitespace)
        {
            return AddAttribute(attribute, prependWhitespace);
        }

        public XmlTagBuilder AddInnerTagContent(string tagContent)
        {
            _tagStringBuilder.Append(tagContent);
            return this;
        }

        public XmlTagBuilder AddWhitespace()
        {
            _startTagBuilder.Append(' ');
            return this;
        }

        /// <summary>
        /// `startTag + _tagStringBuilder` turns the content buffer into a string. CleanUp runs only
        /// after that, so the result keeps its text while the buffers are emptied.
        /// </summary>
        public string Build()
        {
            var startTag = BuildStartTag();
            var builtTag = startTag + _tagStringBuilder;
            CleanUp();
            return builtTag;
        }

        private string BuildStartTag()
        {
            // Any text in the start buffer counts as a start tag, even text added only by
            // AddAttribute or AddWhitespace; a content-only build skips the suffix.
            if (_startTagBuilder.Length == 0) return string.Empty;

            // Self-closing tags get the slash string before the closing string; all other tags get
            // only the closing string.
            var suffix = _isEmptyTag ? XmlTags.SlashString + XmlTags.EndTagString : XmlTags.EndTagString;
            _startTagBuilder.Append(suffix);
            return _startTagBuilder.ToString();
        }

        private void BeginStartTag(string name)
        {
            _startTagBuilder.AppendFormat(XmlTags.BeginTagFormat, name);
        }

        /// <summary>
        /// Resets both buffers and the self-closing flag so the next Build starts from nothing.
        /// </summary>
        private void CleanUp()
        {
            _tagStringBuilder.Clear();
            _startTagBuilder.Clear();
            _isEmptyTag = false;
        }
    }
}
