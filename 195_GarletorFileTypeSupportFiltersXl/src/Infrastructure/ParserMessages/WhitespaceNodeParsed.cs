using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages
{
    /// <summary>
    /// Whitespace that xml:space="preserve" makes significant, passed on as the whitespace node it
    /// is, so the consumers that take whitespace see it too.
    /// </summary>
    internal class WhitespaceNodeParsed : XmlNodeParsed
    {
        public WhitespaceNodeParsed(XmlTextReader reader) : base(reader)
        {
        }

        public override XmlNodeType NodeType
        {
            get { return XmlNodeType.Whitespace; }
            protected set { }
        }
    }
}
