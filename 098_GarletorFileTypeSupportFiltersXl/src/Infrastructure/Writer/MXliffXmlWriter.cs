using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer
{
    /// <summary>
    /// Writes the inline markers of MXliff text into the target: a tag pair as "{name>" and
    /// "&lt;name}" around its content, as the text of the element it is in.
    /// </summary>
    internal class MXliffXmlWriter
    {
        private readonly XmlTextWriter _writer;

        public MXliffXmlWriter(XmlTextWriter writer)
        {
            _writer = writer;
        }

        public virtual void WriteStartTag(string tagText)
        {
            _writer.WriteString("{" + tagText + ">");
        }

        public virtual void WriteEndTag(string tagText)
        {
            _writer.WriteString("<" + tagText + "}");
        }

        /// <summary>
        /// Writes a marker kept as it was read, such as a join "{j}", unchanged.
        /// </summary>
        public virtual void WriteRaw(string text)
        {
            _writer.WriteString(text);
        }

        public virtual void WriteTextContent(string text)
        {
            _writer.WriteString(text);
        }
    }
}
