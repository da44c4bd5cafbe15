using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// Writes the original delimited file again with each translated line's target column holding
    /// the translation; everything else is copied as it was. The paragraph units are collected
    /// first and the file is written when it is complete.
    /// </summary>
    internal class Writer : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        private readonly IFileService _fileService;
        private readonly Dictionary<string, IParagraphUnit> _paragraphUnits = new Dictionary<string, IParagraphUnit>();
        private IFileProperties _fileProperties;
        private TextWriter _output;
        private bool _writeSource;

        public Writer(IFileService fileService)
        {
            _fileService = fileService;
            Settings = new GeneralSettings();
        }

        public GeneralSettings Settings { get; private set; }

        protected string OutputFilePath { get; set; }

        protected ContentRestriction ContentRestriction { get; set; }

        protected Encoding Encoding { get; set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public virtual void SetOutputProperties(INativeOutputFileProperties properties)
        {
            OutputFilePath = properties.OutputFilePath;
            ContentRestriction = properties.ContentRestriction;
            SetEncoding(properties);
            SetTextDirection(properties);
        }

        /// <summary>
        /// The encoding the output asks for; without one the file keeps its original encoding.
        /// </summary>
        protected void SetEncoding(INativeOutputFileProperties properties)
        {
            Encoding = properties.Encoding != null && properties.Encoding.IsSupported ? properties.Encoding.Encoding : null;
        }

        /// <summary>
        /// Which side of the translation the target column gets: the source text when the output
        /// is restricted to the source, else the translation.
        /// </summary>
        protected void SetTextDirection(INativeOutputFileProperties properties)
        {
            _writeSource = properties.ContentRestriction == ContentRestriction.Source;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            _paragraphUnits.Clear();
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.IsStructure)
            {
                _paragraphUnits[paragraphUnit.Properties.ParagraphUnitId.Id] = paragraphUnit;
            }
        }

        public virtual void FileComplete()
        {
            var conversionProperties = _fileProperties.FileConversionProperties;
            var encoding = Encoding ?? (conversionProperties.OriginalEncoding != null && conversionProperties.OriginalEncoding.IsSupported
                ? conversionProperties.OriginalEncoding.Encoding
                : new UTF8Encoding(false));
            using (_output = _fileService.Write(OutputFilePath, encoding))
            {
                ParseTokens();
            }
            _output = null;
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Reads the original file again, puts the translations into the lines they belong to and
        /// hands each line's tokens to WriteTokens.
        /// </summary>
        protected void ParseTokens()
        {
            var conversionProperties = _fileProperties.FileConversionProperties;
            using (var reader = Parser.Open(_fileService, GetSourceFilePath(conversionProperties), conversionProperties.OriginalEncoding))
            {
                var input = new TextInput(reader, Settings.Delimiter);
                var lineNumber = 0;
                for (var tokens = input.ReadLine(); tokens != null; tokens = input.ReadLine())
                {
                    lineNumber++;
                    if (_paragraphUnits.TryGetValue(lineNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), out var paragraphUnit))
                    {
                        tokens = ReplaceTargetField(tokens, _writeSource ? paragraphUnit.Source : paragraphUnit.Target);
                    }
                    WriteTokens(tokens);
                }
            }
        }

        protected virtual void WriteTokens(IEnumerable<Token> lineTokens)
        {
            foreach (var token in lineTokens)
            {
                _output.Write(token.Text.ToString());
            }
        }

        /// <summary>
        /// Puts the text into the target column, keeping the white space around the field's old
        /// value; a line too short for the target column gets empty fields up to it. The field is
        /// quoted when it was quoted before or its new text holds the delimiter, a quote or a line
        /// break.
        /// </summary>
        private IList<Token> ReplaceTargetField(IList<Token> tokens, IParagraph paragraph)
        {
            var fields = tokens.OfType<FieldToken>().ToList();
            var endOfLine = tokens.LastOrDefault() as EndOfLineToken;
            var result = tokens.Where(t => !(t is EndOfLineToken)).ToList();
            while (fields.Count < Settings.TargetColumn)
            {
                result.Add(new DelimiterToken(new Token { Text = new StringBuilder(Settings.Delimiter) }));
                var empty = new FieldToken(new Token());
                result.Add(empty);
                fields.Add(empty);
            }
            if (endOfLine != null)
            {
                result.Add(endOfLine);
            }

            var field = fields[Settings.TargetColumn - 1];
            var text = field.LeadingWhitespace + GetText(paragraph) + field.TrailingWhitespace;
            var delimiter = Settings.Delimiter;
            if (field.IsEscaped || delimiter.Length > 0 && text.Contains(delimiter) || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
            {
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            result[result.IndexOf(field)] = new FieldToken(new Token { Text = new StringBuilder(text) });
            return result;
        }

        private static string GetText(IParagraph paragraph)
        {
            var text = new StringBuilder();
            foreach (var item in paragraph.AllSubItems)
            {
                if (item is IText textItem)
                {
                    text.Append(textItem.Properties.Text);
                }
            }
            return text.ToString();
        }

        private static string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            foreach (var dependencyFile in fileProperties.DependencyFiles.Where(file => file.Id == Parser.DependencyFileId))
            {
                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }
                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }
            throw new FileNotFoundException(StringResources.FileNotFound);
        }
    }
}
