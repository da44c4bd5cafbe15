using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Writes the bounds of a CDATA section raw and tells the context that text in between goes
    /// out unescaped.
    /// </summary>
    internal class CDataWriter
    {
        private readonly XmlTextWriter _writer;
        private readonly WriterProcessingContext _context;

        public CDataWriter(XmlTextWriter writer, WriterProcessingContext context)
        {
            _writer = writer;
            _context = context;
        }

        public virtual void WriteStart()
        {
            _writer.WriteRaw("<![CDATA[");
            _context.IsProcessingCData = true;
        }

        public virtual void WriteEnd()
        {
            _context.IsProcessingCData = false;
            _writer.WriteRaw("]]>");
        }
    }
}
