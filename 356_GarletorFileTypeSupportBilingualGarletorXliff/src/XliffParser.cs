/*
 * Loads a whole bilingual document into memory and feeds it to the output one element at a time.
 * The calls must come in order: SetFileProperties, then StartOfInput, then ParseNext until it
 * returns false, then EndOfInput. StartOfInput checks the root element, reads the document info
 * and builds a single sequence in which each file element is followed by its trans-units. Each
 * call of ParseNext takes the next element from that sequence: a file element closes the previous
 * file and sends its own properties, and a trans-unit becomes a paragraph unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// Reads a bilingual document into bilingual content: the document with its languages, then each file with its
    /// paragraph units, one trans-unit a call of <see cref="ParseNext"/>, and the document's repetitions.
    /// </summary>
    public class XliffParser : AbstractBilingualParser, INativeContentCycleAware
    {
        private IFileProperties _documentFileProperties;
        private XElement _root;
        /// <summary>
        /// For example, file A, unit 1, unit 2, file B, unit 3.
        /// </summary>
        private IEnumerator<XElement> _units;
        /// <summary>
        /// Holds the file whose properties were sent and which is not yet completed. CompleteFile
        /// clears it, so FileComplete runs only once for each file.
        /// </summary>
        private XElement _currentFile;
        private XliffElementReader _reader;
        private int _unitCount;
        private int _unitsRead;

        public void SetFileProperties(IFileProperties properties)
        {
            _documentFileProperties = properties;
        }

        /// <summary>
        /// Loads the document and opens it on the output.
        /// </summary>
        public void StartOfInput()
        {
            var filePath = _documentFileProperties.FileConversionProperties.InputFilePath;
            // Any DTD makes the reader throw, and with no resolver nothing outside the document is
            // fetched.
            using (var xmlReader = XmlReader.Create(filePath, new XmlReaderSettings { CheckCharacters = false, DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                // Whitespace is kept, so spaces inside source and target text reach the paragraph
                // units unchanged.
                _root = XDocument.Load(xmlReader, LoadOptions.PreserveWhitespace).Root;
            }
            if (_root == null || _root.Name != XliffElementWriter.Xliff + XliffNames.Xliff)
            {
                throw new FileTypeSupportException(string.Format(StringResources.NotBilingualDocument, filePath));
            }
            _reader = new XliffElementReader(ItemFactory);
            // The properties are reused if already set, so the target-language fallback in
            // ParseNext and EndOfInput work on this same object.
            var documentProperties = DocumentProperties ?? (DocumentProperties = ItemFactory.CreateDocumentProperties());
            var docInfo = _root.Element(XliffElementWriter.Garletor + XliffNames.DocInfo);
            if (docInfo != null)
            {
                _reader.ReadDocumentInfo(docInfo, documentProperties);
            }
            var files = _root.Elements(XliffElementWriter.Xliff + XliffNames.File).ToList();
            // Progress divides by this total. That only happens after a unit has been read, so the
            // total is at least 1 there.
            _unitCount = files.Sum(file => Units(file).Count());
            _units = files.SelectMany(file => new[] { file }.Concat(Units(file))).GetEnumerator();
            Output.Initialize(documentProperties);
        }

        public override bool ParseNext()
        {
            if (!_units.MoveNext())
            {
                CompleteFile();
                return false;
            }
            var element = _units.Current;
            if (element.Name == XliffElementWriter.Xliff + XliffNames.File)
            {
                CompleteFile();
                _currentFile = element;
                var fileProperties = _reader.ReadFile(element);
                // A file that names no target language (one split into a target language) is in the document's.
                var conversion = fileProperties.FileConversionProperties;
                conversion.TargetLanguage = conversion.TargetLanguage ?? DocumentProperties.TargetLanguage;
                Output.SetFileProperties(fileProperties);
                return true;
            }
            Output.ProcessParagraphUnit(_reader.ReadTransUnit(element));
            _unitsRead++;
            // For example, 3 units read of 8 gives 100 × 3 / 8 = 37.
            OnProgress((byte)(100L * _unitsRead / _unitCount));
            return true;
        }

        /// <summary>
        /// Adds the document's repetitions and completes it on the output.
        /// </summary>
        public void EndOfInput()
        {
            var repetitions = _root.Element(XliffElementWriter.Garletor + XliffNames.RepetitionDefinitions);
            // Repetitions are read only when the document properties have a collection to hold
            // them.
            if (repetitions != null && DocumentProperties.Repetitions != null)
            {
                _reader.ReadRepetitions(repetitions, DocumentProperties);
            }
            Output.Complete();
        }

        private void CompleteFile()
        {
            if (_currentFile != null)
            {
                _currentFile = null;
                Output.FileComplete();
            }
        }

        private static IEnumerable<XElement> Units(XElement file)
        {
            // A file with no body yields no units, but it is still sent with its properties and
            // completed.
            return file.Element(XliffElementWriter.Xliff + XliffNames.Body)?.Elements(XliffElementWriter.Xliff + XliffNames.TransUnit)
                ?? Enumerable.Empty<XElement>();
        }
    }
}
