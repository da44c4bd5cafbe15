using System.Security;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff2.Constants;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Helpers
{
	/// <summary>
	/// Builds the markup of one tag at a time, e.g. &lt;ph id="1" disp="x"/&gt;: a tag is started,
	/// its attributes added in order, and Build returns it and leaves the builder free for the next.
	/// </summary>
	internal class XmlTagBuilder
	{
		private readonly StringBuilder _tag = new StringBuilder();
		private string _tagEnd = XmlTagConstants.EndTag;

		public XmlTagBuilder StartTag(string name)
		{
			return Begin(string.Format(XmlTagConstants.BeginTagFormat, name), XmlTagConstants.EndTag);
		}

		public XmlTagBuilder EmptyTag(string name)
		{
			return Begin(string.Format(XmlTagConstants.BeginTagFormat, name), XmlTagConstants.Slash + XmlTagConstants.EndTag);
		}

		public XmlTagBuilder EndTag(string name)
		{
			return Begin(string.Format(XmlTagConstants.EndTagFormat, name), XmlTagConstants.EndTag);
		}

		/// <summary>
		/// The value is escaped as an attribute value.
		/// </summary>
		public XmlTagBuilder AddAttribute(string name, string value)
		{
			_tag.Append(XmlTagConstants.Whitespace).Append(string.Format(XmlTagConstants.AttributeFormat, name, SecurityElement.Escape(value ?? string.Empty)));
			return this;
		}

		public string Build()
		{
			var tag = _tag.Append(_tagEnd).ToString();
			_tag.Clear();
			return tag;
		}

		private XmlTagBuilder Begin(string tagStart, string tagEnd)
		{
			_tag.Clear().Append(tagStart);
			_tagEnd = tagEnd;
			return this;
		}
	}
}
