/*
 * Assembles one XML tag as text in a reusable StringBuilder. Callers chain StartTag or EmptyTag,
 * then any AddAttribute calls, then Build. Build appends ">" or "/>", returns the text, and clears
 * the buffer and the empty flag so the instance can start over. EndTag appends "</name" without
 * its own ">", which Build then supplies.
 */
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services
{
    internal class XmlTagBuilder
    {
        /// <summary>
        /// These static fields are set in textual order, but the constants they use are
        /// compile-time values, so those values are already in place here.
        /// </summary>
        private static readonly string EndTagFormat = "</" + FormatPlaceholder();
        /// <summary>
        /// Expands to {0}="{1}", so AddAttribute("id", "5") appends id="5".
        /// </summary>
        private static readonly string AttributeFormat = FormatPlaceholder() + EqualSign + Quote + FormatPlaceholder(1) + Quote;
        private const string StartTagString = "<";
        private const string EqualSign = "=";
        private const string Quote = "\"";
        private const string EndTagString = ">";
        private const string Slash = "/";
        private readonly StringBuilder _tagStringBuilder;

        /// <summary>
        /// Set only by EmptyTag and reset by CleanUp. It makes BuildStartTag close with "/&gt;"
        /// instead of "&gt;".
        /// </summary>
        private bool _isEmptyTag;

        /// <summary>
        /// Expands to "&lt;{0}". The "&gt;" is left off so that attributes can follow, and Build
        /// closes the tag.
        /// </summary>
        private readonly string _beginTagFormat = StartTagString + FormatPlaceholder();

        public XmlTagBuilder()
        {
            _tagStringBuilder = new StringBuilder();
        }

        public void EmptyTag(string name)
        {
            // The flag must be set here because StartTag alone leaves it false, which would close
            // the tag with ">".
            _isEmptyTag = true;

            StartTag(name);
        }

        public XmlTagBuilder StartTag(string name)
        {
            _tagStringBuilder.AppendFormat(CultureInfo.InvariantCulture,
                _beginTagFormat, name);

            return this;
        }

        public void AddAttributeWithLowerCaseName(string name, string value)
        {
            AddAttribute(name.ToLowerInvariant(), value);
        }

        /// <summary>
        /// Produces positional placeholders such as {0} or {1} for the format strings above.
        /// </summary>
        private static string FormatPlaceholder(int position = 0)
        {
            return "{" + position.ToString() + "}";
        }

        public XmlTagBuilder AddAttribute(string name, string value)
        {
            // The leading space separates this attribute from the tag name or from the previous
            // attribute.
            _tagStringBuilder.Append(" ");

            _tagStringBuilder.AppendFormat(CultureInfo.InvariantCulture,
                AttributeFormat, name, value);

            return this;
        }

        public XmlTagBuilder EndTag(string name)
        {
            _tagStringBuilder.AppendFormat(CultureInfo.InvariantCulture,
                EndTagFormat, name);

            return this;
        }

        public string Build()
        {
            // Build must be called once per tag, because the closing bracket is added only here.
            BuildStartTag();
            var result = _tagStringBuilder.ToString();

            // Clearing after reading lets the same builder produce the next tag. A second Build
            // with no new calls returns an empty string.
            CleanUp();

            return result;

        }

        private void BuildStartTag()
        {
            // An empty buffer yields an empty string instead of a stray ">".
            if (_tagStringBuilder.Length == 0)
            {
                return;
            }

            var endTagString = _isEmptyTag ? Slash + EndTagString : EndTagString;

            _tagStringBuilder.Append(endTagString);
        }

        private void CleanUp()
        {
            _isEmptyTag = false;
            _tagStringBuilder.Clear();
        }

        public bool IsEqualWith(XmlTagBuilder anotherTagBuilder)
        {
            // Compares the unbuilt buffers with ordinal equality, so two builders match only if
            // the same calls were made since their last Build. Neither buffer is changed.
            return _tagStringBuilder.ToString().Equals(anotherTagBuilder._tagStringBuilder.ToString());
        }
    }
}
