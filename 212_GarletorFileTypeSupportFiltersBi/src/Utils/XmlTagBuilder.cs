/*
 * Builds small XML fragments whose element names carry the "x:" prefix. The start tag and its
 * attributes go into one buffer, and end tags go into another. Build joins the two buffers and
 * then clears all state, so one instance can build several fragments. Attributes attach to the
 * start tag that is open, so begin a tag before calling AddAttribute. For example,
 * StartTag("c").AddAttribute("r","A1").Build() returns <x:c r="A1">, and EndTag("c").Build()
 * returns </x:c>.
 */
using System;
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Utils
{
    internal class XmlTagBuilder
    {
        private readonly StringBuilder _tagStringBuilder;
        private readonly StringBuilder _startTagBuilder;
        private bool _isEmptyTag;
        
        public XmlTagBuilder()
        {
            _tagStringBuilder = new StringBuilder();
            _startTagBuilder = new StringBuilder();
        }
        
        /// <summary>
        /// The tag is only marked as empty here; BuildStartTag later closes it as " /&gt;".
        /// EmptyTag("b", null).Build() returns &lt;x:b /&gt;.
        /// </summary>
        public XmlTagBuilder EmptyTag(string name, Attribute attribute)
        {
            BeginStartTag(name);

            if (attribute != null)
            {
                AddAttribute(attribute.Name, attribute.Value);
            }

            _isEmptyTag = true;

            return this;
        }

        public XmlTagBuilder StartTag(string name)
        {
            BeginStartTag(name);

            return this;
        }

        /// <summary>
        /// Opens a start tag that already carries xml:space="preserve", so attributes added
        /// afterwards follow it.
        /// </summary>
        public XmlTagBuilder StartTextTag(string name)
        {
            BeginStartTextTag(name);

            return this;
        }

        public XmlTagBuilder EndTag(string name)
        {
            _tagStringBuilder.AppendFormat(CultureInfo.InvariantCulture, XmlTags.EndTagFormat, name);
            
            return this;
        }

        public XmlTagBuilder AddAttribute(string name, string value)
        {
            _startTagBuilder.Append(' ');
            _startTagBuilder.AppendFormat(CultureInfo.InvariantCulture, XmlTags.AttributeFormat, name, value);

            return this;
        }

        /// <summary>
        /// The start tag always comes before any end tags. For example, StartTag("t").EndTag("t")
        /// builds &lt;x:t&gt;&lt;/x:t&gt;.
        /// </summary>
        public string Build()
        {
            string result = BuildStartTag() + _tagStringBuilder?.ToString();

            CleanUp();

            return result;
        }

        private string BuildStartTag()
        {
            // If no tag was begun, the result holds only the buffered end tags, and the empty-tag
            // flag has no effect.
            if (_startTagBuilder.Length == 0)
            {
                return string.Empty;
            }

            string endTag = _isEmptyTag ? (" " + XmlTags.SlashString + XmlTags.EndTagString) : XmlTags.EndTagString;

            _startTagBuilder.Append(endTag);

            return _startTagBuilder.ToString();
        }

        private void BeginStartTag(string name)
        {
            _startTagBuilder.AppendFormat(CultureInfo.InvariantCulture, XmlTags.BeginTagFormat, name);
        }

        private void BeginStartTextTag(string name)
        {
            _startTagBuilder.AppendFormat(CultureInfo.InvariantCulture, XmlTags.BeginTextTagFormat, name);
        }

        /// <summary>
        /// Resetting _isEmptyTag matters: if it stayed set, the next fragment's start tag would
        /// also close as " /&gt;".
        /// </summary>
        private void CleanUp()
        {
            _tagStringBuilder.Clear();
            _startTagBuilder.Clear();
            _isEmptyTag = false;
        }
    }
}
