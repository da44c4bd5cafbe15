/*
 * Writes an HTML preview of an MXliff document that shows each paragraph unit's segments beside
 * the alternative translations of its trans-unit. SetFileProperties opens the extracted source
 * file as an XML reader and creates a new processor and parser. Each qualifying unit passed to
 * ProcessParagraphUnit then moves that reader on by one trans-unit, so units must arrive in the
 * same order as trans-units in the file. FileComplete writes the collected HTML to the path given
 * by SetOutputProperties, which must be called first, and disposes the reader.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.ContentProcessors;
using Garletor.FileTypeSupport.Filters.Xliff.Preview;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.Parsing;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview
{
    /// <summary>
    /// Writes the alternative translations preview of an MXliff document: each unit's segments with
    /// the table of the alternative translations its trans-unit has, read from the document.
    /// </summary>
    internal class AltTranslationPreviewWriter : AlternativeTransPreviewWriterBase, IBilingualWriter, INativeOutputSettingsAware
    {
        private readonly IOutputAdapter _outputAdapter;
        private readonly IFileService _fileService;
        private INativeOutputFileProperties _outputFileProperties;
        private AltTransParagraphProcessor _paragraphProcessor;
        private PreviewXmlParser _parser;
        /// <summary>
        /// A forward-only reader shared across ProcessParagraphUnit calls; its position is what
        /// ties each unit to its trans-unit.
        /// </summary>
        private XmlTextReader _reader;

        public AltTranslationPreviewWriter(Container container)
        {
            _outputAdapter = container.Resolve<IOutputAdapter>();
            _fileService = container.Resolve<IFileService>();
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _paragraphProcessor = new AltTransParagraphProcessor();
            _parser = new PreviewXmlParser();
            // The source path comes from the conversion properties, the output adapter extracts
            // that file, and the file service opens it for reading.
            _reader = _fileService.Open(_outputAdapter.ExtractFile(GetSourceFilePath(fileInfo.FileConversionProperties, _fileService)));
        }

        /// <summary>
        /// Units follow the trans-units in order; the sub paragraph units of a unit have no
        /// trans-unit of their own.
        /// </summary>
        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure units and sub paragraph units return without moving the reader, so they
            // use up no trans-unit. A null processor means SetFileProperties has not run yet.
            if (paragraphUnit.IsStructure || _paragraphProcessor == null || IsSubParagraphUnit(paragraphUnit))
            {
                return;
            }

            _parser.ReadUntilNextTransUnit(_reader);
            List<AltTranslation> altTranslations = _parser.Parse(_reader);
            // With no alternatives, the table is the localized no-alternatives message. Otherwise
            // the contents are joined in document order with no separator: alternatives "A" and
            // "B" give "AB".
            var table = altTranslations.Count == 0 ? StringResources.NoAlternativeTranslationsMessage : string.Concat(altTranslations.Select(altTranslation => altTranslation.Content));
            _paragraphProcessor.Process(paragraphUnit, table);
        }

        public void FileComplete()
        {
            // The using over the reader disposes it once the HTML is written, even if writing
            // throws.
            using (_reader)
            using (var writer = new StreamWriter(_outputFileProperties.OutputFilePath))
            {
                writer.Write(GetHtml(_paragraphProcessor.HtmlContent, _paragraphProcessor.NavigationDictionary, MXliffConstants.CssPath));
            }
        }

        public void Complete()
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputFileProperties = properties;
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void Dispose()
        {
        }

        private static bool IsSubParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var contexts = paragraphUnit.Properties.Contexts?.Contexts;
            // A unit counts as a sub paragraph unit when any context has "isSubTag" metadata that
            // parses as true. A missing value or one like "yes" fails TryParse and counts as
            // false.
            return contexts != null && contexts.Any(context => bool.TryParse(context.GetMetaData("isSubTag"), out var isSubTag) && isSubTag);
        }
    }
}
