using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// Writes bilingual content as a bilingual document: an xliff element with the document's languages, a file
    /// element for each file (its conversion properties, dependency files with their content and comments in the
    /// header), a trans-unit for each paragraph unit, and the document's repetitions at the end. The document is
    /// written as the content comes, in UTF-8; it is complete when the content is. A file's header is written with its
    /// first paragraph unit (or at its end), so that the dependency files its parser adds as it starts are in it.
    /// </summary>
    public class XliffWriter : AbstractBilingualFileTypeComponent, IBilingualDocumentWriter, IBilingualWriter
    {
        private readonly XliffElementWriter _elements = new XliffElementWriter();
        private XmlWriter _writer;
        private IDocumentProperties _documentProperties;
        private IFileProperties _pendingFile;

        public string OutputFilePath { get; set; }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            OutputFilePath = properties.OutputFilePath;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
            var folder = Path.GetDirectoryName(Path.GetFullPath(OutputFilePath));
            Directory.CreateDirectory(folder);
            _writer = XmlWriter.Create(OutputFilePath, new XmlWriterSettings
            {
                Encoding = new UTF8Encoding(false),
                Indent = false,
                CheckCharacters = false,
                NewLineHandling = NewLineHandling.Entitize
            });
            _writer.WriteStartDocument();
            _writer.WriteStartElement(XliffNames.Xliff, XliffNames.XliffNamespace);
            _writer.WriteAttributeString("version", "1.2");
            _writer.WriteAttributeString("xmlns", XliffNames.GarletorPrefix, null, XliffNames.GarletorNamespace);
            _elements.DocumentInfoElement(documentInfo).WriteTo(_writer);
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _pendingFile = fileInfo;
        }

        private void WritePendingFile()
        {
            if (_pendingFile == null)
            {
                return;
            }
            var file = _elements.FileElement(_pendingFile);
            _pendingFile = null;
            _writer.WriteStartElement(XliffNames.File, XliffNames.XliffNamespace);
            foreach (var attribute in file.Attributes())
            {
                _writer.WriteAttributeString(attribute.Name.LocalName, attribute.Name.NamespaceName, attribute.Value);
            }
            foreach (var child in file.Elements())
            {
                child.WriteTo(_writer);
            }
            _writer.WriteStartElement(XliffNames.Body, XliffNames.XliffNamespace);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            WritePendingFile();
            _elements.TransUnitElement(paragraphUnit).WriteTo(_writer);
        }

        public void FileComplete()
        {
            WritePendingFile();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
        }

        public void Complete()
        {
            _elements.RepetitionsElement(_documentProperties?.Repetitions).WriteTo(_writer);
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
            _writer.Close();
            _writer = null;
        }

        public void Dispose()
        {
            _writer?.Close();
            _writer = null;
        }
    }
}
