using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// Reads a delimited file line by line: the source column of each line becomes a paragraph
    /// unit with one segment, the target column its translation and, when asked, the comment column
    /// its comment. A unit's id is the number of its line (among the lines the input splits into),
    /// which is how the writer finds the line again.
    /// </summary>
    internal class Parser : AbstractBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        internal const string DependencyFileId = "GenericDelimited.DependencyFileId";

        private readonly IFileService _fileService;
        private IFileProperties _fileProperties;

        public Parser(IFileService fileService)
        {
            _fileService = fileService;
            Settings = new GeneralSettings();
        }

        public GeneralSettings Settings { get; private set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            // Registered before Output receives the file properties, so the writer finds the
            // original file through it.
            var filePath = properties.FileConversionProperties.InputFilePath;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(filePath);
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = filePath;
            dependencyFile.OriginalLastChangeDate = _fileService.GetLastWriteTimeUtc(filePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Extraction;
            properties.FileConversionProperties.DependencyFiles.Add(dependencyFile);

            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            if (!_fileService.Exists(_fileProperties.FileConversionProperties.InputFilePath))
            {
                throw new FileTypeSupportException(StringResources.FileNotFound);
            }
        }

        /// <summary>
        /// Reads the whole file in one call; false tells the framework nothing is left.
        /// </summary>
        public override bool ParseNext()
        {
            using (var reader = Open(_fileService, _fileProperties.FileConversionProperties.InputFilePath, _fileProperties.FileConversionProperties.OriginalEncoding))
            {
                var input = new TextInput(reader, Settings.Delimiter);
                var lineNumber = 0;
                for (var tokens = input.ReadLine(); tokens != null; tokens = input.ReadLine())
                {
                    lineNumber++;
                    var paragraphUnit = CreateParagraphUnit(tokens.ToArray(), lineNumber);
                    if (paragraphUnit != null)
                    {
                        Output.ProcessParagraphUnit(paragraphUnit);
                    }
                }
            }

            OnProgress(100);
            return false;
        }

        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();
        }

        /// <summary>
        /// Opens the file in the encoding it was found to have, or as UTF-8 (or what its byte order
        /// mark says) when none is known.
        /// </summary>
        internal static TextReader Open(IFileService fileService, string path, Codepage encoding)
        {
            return encoding != null && encoding.IsSupported ? fileService.Open(path, encoding) : fileService.Open(path);
        }

        /// <summary>
        /// The text of a field: without its enclosing quotes, a doubled quote read as one, and
        /// without the white space at its start and end.
        /// </summary>
        internal static string GetFieldValue(FieldToken field)
        {
            var text = field.Text.ToString();
            if (field.IsEscaped)
            {
                text = text.Substring(1, text.Length - 2);
            }
            text = text.Substring(field.LeadingWhitespace.Length, text.Length - field.LeadingWhitespace.Length - field.TrailingWhitespace.Length);
            return field.IsEscaped ? text.Replace("\"\"", "\"") : text;
        }

        private IParagraphUnit CreateParagraphUnit(Token[] tokens, int lineNumber)
        {
            if (lineNumber == 1 && Settings.ExcludeFirstLine)
            {
                return null;
            }
            if (Settings.ExcludeLinesWithoutDelimiter && !tokens.OfType<DelimiterToken>().Any())
            {
                return null;
            }

            var fields = tokens.OfType<FieldToken>().ToList();
            var source = GetColumn(fields, Settings.SourceColumn);
            if (string.IsNullOrEmpty(source))
            {
                return null;
            }

            string comment = null;
            if (Settings.ExtractComments)
            {
                comment = GetColumn(fields, Settings.CommentColumn);
                if (string.IsNullOrEmpty(comment) && Settings.ExcludeLinesWithoutComments)
                {
                    return null;
                }
            }

            var target = GetColumn(fields, Settings.TargetColumn);
            var id = lineNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var paragraphUnit = ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            paragraphUnit.Properties.ParagraphUnitId = new ParagraphUnitId(id);

            var segmentPairProperties = ItemFactory.CreateSegmentPairProperties();
            segmentPairProperties.Id = new SegmentId(id);
            var sourceSegment = ItemFactory.CreateSegment(segmentPairProperties);
            sourceSegment.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(source)));
            paragraphUnit.Source.Add(sourceSegment);

            var targetSegment = ItemFactory.CreateSegment(segmentPairProperties);
            if (!string.IsNullOrEmpty(target))
            {
                targetSegment.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(target)));
                segmentPairProperties.IsLocked = Settings.LockExistingTranslations;
                segmentPairProperties.ConfirmationLevel = Settings.ConfirmExistingTranslations ? ConfirmationLevel.Translated : ConfirmationLevel.Draft;
            }
            paragraphUnit.Target.Add(targetSegment);

            if (!string.IsNullOrEmpty(comment))
            {
                paragraphUnit.Properties.Comments = PropertiesFactory.CreateCommentProperties();
                paragraphUnit.Properties.Comments.Add(PropertiesFactory.CreateComment(comment, StringResources.GdfFilterName, Severity.Low));
            }
            return paragraphUnit;
        }

        private static string GetColumn(System.Collections.Generic.IList<FieldToken> fields, int column)
        {
            return column >= 1 && column <= fields.Count ? GetFieldValue(fields[column - 1]) : null;
        }
    }
}
