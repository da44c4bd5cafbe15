/*
 * Writes the translated YAML file by re-reading the original source and giving a YamlFileWriter
 * the content of each node. SetOutputProperties and then SetFileProperties open the source and
 * target streams. Each text paragraph unit, and each structure unit paired with the sub-content
 * that follows it, becomes a NodeToWrite carrying the locations from the unit's metadata.
 * FileComplete closes the writer.
 */
using System;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Yaml.Writer;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Yaml.Common;

namespace Garletor.FileTypeSupport.Filters.Yaml
{
    internal class YamlWriter : AbstractBilingualFileTypeComponent, INativeOutputSettingsAware, IBilingualWriter, ISubContentAware
    {
        private readonly ParagraphUnitTextCollector _paragraphUnitTextCollector;
        private INativeOutputFileProperties _outputFileProperties;
        private YamlFileWriter _yamlFileWriter;
        /// <summary>
        /// A structure unit waiting for its sub-content. AddSubContent writes that content for this
        /// unit and then clears the field.
        /// </summary>
        private IParagraphUnit _currentStructureParagraphUnit;

        public YamlWriter() =>
            _paragraphUnitTextCollector = new ParagraphUnitTextCollector();

        #region INativeOutputSettingsAware

        public void SetOutputProperties(INativeOutputFileProperties properties)
            => _outputFileProperties = properties;

        #endregion

        #region ISettingsAware

        public void InitializeSettings(Garletor.Core.Settings.ISettingsBundle settingsBundle, string configurationId)
        {
        }

        #endregion

        #region IBilingualWriter

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            // A missing sniffer info or metadata value counts as no BOM; the bool.FalseString
            // fallback keeps bool.Parse from failing.
            bool hasUtf8Bom = bool.Parse(fileInfo.FileConversionProperties.FileSnifferInfo?.GetMetaData(Constants.HasUtf8BomMetadataKey) ?? bool.FalseString);
            string lineBreakType = GetLineBreakType(fileInfo);
            // The source is the dependency file registered by the parser, which the YAML writer
            // re-reads alongside the output.
            var sourceFilePath = GetSourceFilePath(fileInfo.FileConversionProperties);
            var input = new StreamReader(sourceFilePath, fileInfo.FileConversionProperties.OriginalEncoding?.Encoding ?? System.Text.Encoding.UTF8, false);
            var targetEncoding = GetTargetEncoding(fileInfo, hasUtf8Bom);
            // Needs SetOutputProperties to have run first; FileMode.Create replaces any existing
            // output file.
            var output = new StreamWriter(new FileStream(_outputFileProperties.OutputFilePath, FileMode.Create), targetEncoding);
            _yamlFileWriter = new YamlFileWriter(input, output, lineBreakType);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure units write nothing here; they are kept until AddSubContent supplies their
            // content.
            if (paragraphUnit.IsStructure)
            {
                _currentStructureParagraphUnit = paragraphUnit;
                return;
            }

            // The source side is written only when the output is restricted to source; in every
            // other case the target text is used.
            IParagraph paragraph = GetContentRestriction() == ContentRestriction.Source ? paragraphUnit.Source : paragraphUnit.Target;
            string content = _paragraphUnitTextCollector.Collect(paragraph);
            ProcessParagraphContent(paragraphUnit, content);
        }

        #endregion

        #region INativeOutputFileWriter

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        { }

        public void AddSubContent(Stream subContentStream)
        {
            using (var reader = new StreamReader(subContentStream))
            {
                var content = reader.ReadToEnd();
                // Sub-content is paired with the most recent structure unit, so each structure
                // unit must arrive directly before its sub-content.
                ProcessParagraphContent(_currentStructureParagraphUnit, content);
                _currentStructureParagraphUnit = null;
            }
        }

        private void ProcessParagraphContent(IParagraphUnit paragraphUnit, string content)
        {
            paragraphUnit.GetLocationFromMetadata(out var startLocation, out var endLocation);
            NodeToWrite node = new NodeToWrite(paragraphUnit.GetNodeTypeFromMetadata(), content, startLocation, endLocation);
            _yamlFileWriter.Process(node);
        }

        public void FileComplete()
        {
            // The field is set to null after closing, so a later Dispose does not touch the closed
            // writer.
            _yamlFileWriter.Close();
            _yamlFileWriter = null;
        }

        public void Complete()
        {
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _yamlFileWriter?.Dispose();
            _yamlFileWriter = null;
        }

        #endregion

        #region HLP

        private string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            // The first entry with the parser's Id wins: its current path if that file exists,
            // otherwise its original path if that file exists. Later entries are checked only when
            // neither file exists.
            foreach(var dependencyFile in fileProperties.DependencyFiles)
            {
                if (dependencyFile.Id == "Yaml.DependencyFileId")
                {
                    if (dependencyFile.FileExists)
                        return dependencyFile.CurrentFilePath;
                    if (new FileInfo(dependencyFile.OriginalFilePath).Exists)
                        return dependencyFile.OriginalFilePath;
                }
            }
            throw new FileNotFoundException(Resources.StringResources.SourceFileNotFoundError);
        }

        protected string GetLineBreakType(IFileProperties fileProperties)
        {
            // Falls back to Environment.NewLine when the sniffer stored no line break type.
            return fileProperties.FileConversionProperties.FileSnifferInfo?.GetMetaData(Constants.LineBreakTypeMetadataKey) ??
                Environment.NewLine;
        }

        protected Encoding GetTargetEncoding(IFileProperties fileProperties, bool hasUtf8Bom)
        {
            IPersistentFileConversionProperties conversionProperties = fileProperties.FileConversionProperties;
            // An encoding set in the output properties takes precedence over everything below.
            Encoding targetEncoding = _outputFileProperties?.Encoding?.Encoding;
            if (targetEncoding != null)
                return targetEncoding;

            // For example, an original in a non-Unicode code page is written as UTF-8, while a
            // UTF-16LE original (code page 1200) keeps its encoding.
            if (conversionProperties.OriginalEncoding != null && IsUnicode(conversionProperties.OriginalEncoding))
                targetEncoding = conversionProperties.OriginalEncoding.Encoding;
            else
                targetEncoding = Encoding.UTF8;

            // UTF-8 output carries a BOM only when the sniffer found one in the source.
            if (targetEncoding.Equals(Encoding.UTF8) && !hasUtf8Bom)
                targetEncoding = new UTF8Encoding(false);  //don't add BOM

            return targetEncoding;
        }

        private bool IsUnicode(Codepage codepage)
        {
            if (codepage == null)
                throw new ArgumentNullException(nameof(codepage));

            // Unicode codepages
            switch (codepage.Encoding?.CodePage)
            {
                case 1200: //UTF-16LE (Unicode)
                case 1201: //UTF-16BE (Unicode - Big-Endian)
                case 12000: //UTF-32LE (Unicode)
                case 12001: //UTF-32BE (Unicode - Big-Endian)
                case 65000: //UTF-7 (Unicode)
                case 65001: //UTF-8 (Unicode)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Without output properties or a content restriction, the target side is written.
        /// </summary>
        protected ContentRestriction GetContentRestriction()
            => _outputFileProperties?.ContentRestriction ?? ContentRestriction.Target;

        #endregion
    }
}
