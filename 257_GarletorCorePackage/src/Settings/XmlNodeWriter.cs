using System.IO;
using System.Xml;

namespace Garletor.Core.Package.Settings
{
    /// <summary>
    /// An XML writer whose output becomes the content of a document when the writer is closed, replacing the
    /// document's content when asked to.
    /// </summary>
    public class XmlNodeWriter : XmlTextWriter
    {
        private readonly XmlDocument _document;
        private readonly bool _clearCurrentContents;
        private readonly StringWriter _text;

        public XmlNodeWriter(XmlDocument document, bool clearCurrentContents)
            : this(document, clearCurrentContents, new StringWriter())
        {
        }

        private XmlNodeWriter(XmlDocument document, bool clearCurrentContents, StringWriter text)
            : base(text)
        {
            _document = document;
            _clearCurrentContents = clearCurrentContents;
            _text = text;
        }

        /// <summary>
        /// Puts what was written into the document; nothing written leaves the document as it is.
        /// </summary>
        public override void Close()
        {
            if (WriteState == WriteState.Closed)
            {
                return;
            }
            base.Close();
            var written = _text.ToString();
            if (written.Length == 0)
            {
                return;
            }
            if (_clearCurrentContents)
            {
                _document.RemoveAll();
            }
            var fragment = _document.CreateDocumentFragment();
            fragment.InnerXml = written;
            _document.AppendChild(fragment);
        }
    }
}
