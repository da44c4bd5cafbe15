/*
 * Writes a translated subtitle file by replaying the source file and putting translated paragraph
 * units in place of its blocks. InitializeSettings fixes the wrap length and SetOutputProperties
 * the output path. SetFileProperties then creates the output, picks its encoding and, for non-TTML
 * formats, opens the source and reads its first block. For those formats, each paragraph unit is
 * matched to a source block by start line, and blocks without a unit are copied verbatim; TTML
 * content goes to SubtitleTtmlWriter instead. FileComplete writes whatever is left and releases
 * the writer, the source reader and the TTML writer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.SubRip;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.SubView;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Vtt;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer
{
	internal class SubtitlesWriter : AbstractBilingualFileTypeComponent
		, IBilingualWriter
		, ISettingsAware
		, INativeOutputSettingsAware
	{
		protected SubtitlesWriterSettings SubtitlesWriterSettings;
		private readonly WriterService _writerService;
        private readonly ParagraphWriterVisitor _paragraphWriterVisitor;

		protected INativeOutputFileProperties OutputFileProperties;
		protected IFileProperties FileProperties;

		private SubtitleBlockReader _sourceBlockReader;
		private SubtitleTtmlWriter _subtitleTtmlWriter;
        private Block _currentBlock;
		/// <summary>
		/// Holds -1 when line-break processing is off, which ParagraphWriterVisitor reads as no
		/// wrapping.
		/// </summary>
		private int _lineWrappingLength;
		private string _sourceFileExtension;
		/// <summary>
		/// Number of upcoming between-block line breaks to swallow; a merged paragraph unit sets it
		/// to 2, and HandleLineBreakBetweenBlocks counts it down.
		/// </summary>
		private int _ignoreLineFeedsCount;
		
		private bool _isTtmlFile;

		protected StreamWriter StreamWriter;
		/// <summary>
		/// Either "[br]" or "\n"; the visitor replaces newlines in text with it.
		/// </summary>
		protected string SubtitleLineSeparator;

		public SubtitlesWriter(WriterService writerService, ParagraphWriterVisitor paragraphWriterVisitor)
		{
			_writerService = writerService;
			_paragraphWriterVisitor = paragraphWriterVisitor;
		}

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
			proposedFileInfo.Encoding = new Codepage(Encoding.UTF8);
		}

		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
			OutputFileProperties = properties;
		}

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
			var commonSettings = new CommonSettings();
			commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);

			SubtitlesWriterSettings = new SubtitlesWriterSettings();
            SubtitlesWriterSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);

            _lineWrappingLength = commonSettings.ProcessLineBreaks ? commonSettings.LineWrappingLength : -1;
        }

        public void Initialize(IDocumentProperties documentInfo)
		{
		}

		/// <summary>
		/// Requires SetOutputProperties first, since the output file is created from
		/// OutputFileProperties.OutputFilePath; FileMode.Create overwrites an existing file.
		/// </summary>
		public virtual void SetFileProperties(IFileProperties fileInfo)
		{
			FileProperties = fileInfo;

			var encoding = fileInfo.FileConversionProperties.FileSnifferInfo?.GetMetaData(CommonConstants.HasUtf8BomMetadataKey);
			// Missing sniffer info or missing metadata counts as no BOM; bool.Parse throws on any
			// stored value other than true or false.
			var hasUtf8Bom = bool.Parse(encoding ?? bool.FalseString);

			string lineBreakType = GetLineBreakType(fileInfo);
			var sourceFilePath = GetSourceFilePath(fileInfo.FileConversionProperties);
			_sourceFileExtension = Path.GetExtension(sourceFilePath)?.ToLower(CultureInfo.InvariantCulture);
			var isVttFile = _sourceFileExtension == ".vtt";
			_isTtmlFile = TtmlConstants.TtmlExtensions.Contains(_sourceFileExtension);

			_paragraphWriterVisitor.EscapeHtmlSpecialCharsAsEntities = isVttFile;
			// VTT output is always UTF-8, keeping the source's BOM state, and skips the configured
			// encoding rules.
			var targetEncoding = isVttFile ? new UTF8Encoding(hasUtf8Bom) : GetTargetEncoding(fileInfo, hasUtf8Bom);
			SubtitleLineSeparator = fileInfo.FileConversionProperties.GetMetaData(SubViewerConstants.HasBrAsLineSeparatorMetadataKey) == bool.TrueString ? "[br]" : "\n";

			StreamWriter = new StreamWriter(new FileStream(OutputFileProperties.OutputFilePath, FileMode.Create), targetEncoding);

			// Only non-TTML files use WriterService and the block reader; for TTML both stay
			// uninitialized, and Dispose relies on null checks.
			if (!_isTtmlFile)
			{
				_writerService.Initialize(StreamWriter, lineBreakType);
				StreamReader reader = new StreamReader(sourceFilePath, fileInfo.FileConversionProperties.OriginalEncoding?.Encoding ?? Encoding.UTF8, false);
				_sourceBlockReader = new SubtitleBlockReader(reader, null, HandleLineBreakBetweenBlocks);
				// The first block is read here so ProcessParagraphUnit can compare its start line
				// with the first unit's.
				_currentBlock = _sourceBlockReader.Read();
			}
			else
			{
				_subtitleTtmlWriter = new SubtitleTtmlWriter(sourceFilePath, StreamWriter, SubtitlesWriterSettings, GetNewValueForLanguageAttribute);
			}
		}

		public virtual void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
			if (_isTtmlFile)
			{
				var paragraph = OutputFileProperties?.ContentRestriction == ContentRestriction.Source ? paragraphUnit.Source : paragraphUnit.Target;
				_subtitleTtmlWriter.Write(paragraph, paragraphUnit.DefaultContext(), _lineWrappingLength);
				return;
			}

			// A unit with no segment pairs is never treated as merged.
			bool paragraphUnitIsMerged = paragraphUnit.SegmentPairs.Any() &&
									paragraphUnit.SegmentPairs.All(x => x.Properties?.TranslationOrigin?.OriginSystem == "MergedParagraph");
			var paragraphUnitStartLine = paragraphUnit.GetStartLocation();
			// Source blocks that start before this unit have no unit of their own and are copied
			// line for line.
			while (_currentBlock != null && _currentBlock.StartLineNumber < paragraphUnitStartLine)
			{
				_writerService.Write(_currentBlock.Lines);
				_currentBlock = _sourceBlockReader.Read();
			}

			// If no block starts exactly at the unit's start line, the unit is not written, and
			// the current block is kept for the next unit.
			if (_currentBlock?.StartLineNumber != paragraphUnitStartLine)
			{		
				return;
			}

			// A merged unit consumes its block without writing a header or contents.
			if (paragraphUnitIsMerged)
			{
				// For merged paragraph units, line feeds shouldn't be written.
				// The last two ones are ignored because their position changes in the StreamReader (two \n instead of one).
				_ignoreLineFeedsCount = 2;
			}
			else
			{
				WriteBlockHeader(_currentBlock, paragraphUnit);
				WriteBlockContents(paragraphUnit);
			}

			_currentBlock = _sourceBlockReader.Read();
		}

		/// <summary>
		/// Timestamps come from the unit's context metadata; extensions other than the four listed
		/// write no header at all.
		/// </summary>
		private void WriteBlockHeader(Block block, IParagraphUnit paragraphUnit)
		{
			var timeStampStart = paragraphUnit.DefaultContext().GetMetaData(CommonConstants.TimeStampStartMetadataKey);
			var timeStampEnd = paragraphUnit.DefaultContext().GetMetaData(CommonConstants.TimeStampEndMetadataKey);

			switch (_sourceFileExtension)
			{
				case ".srt":
					SubRipTimeStampUtils.WriteStartOfBlockWithReplacedTimeStamp(_writerService, block, timeStampStart, timeStampEnd);
					break;

				case ".vtt":
					VttTimeStampUtils.WriteStartOfBlockWithReplacedTimeStamp(_writerService, block, timeStampStart, timeStampEnd);
					break;

				case ".sub":
				case ".sbv":
					SubViewerTimeStampUtils.WriteStartOfBlockWithReplacedTimeStamp(_writerService, block, timeStampStart, timeStampEnd);
					break;
			}
		}

		private void WriteBlockContents(IParagraphUnit paragraphUnit)
		{
			var paragraph = OutputFileProperties?.ContentRestriction == ContentRestriction.Source ? paragraphUnit.Source : paragraphUnit.Target;
			_paragraphWriterVisitor.GetTargetValueForLanguage = GetNewValueForLanguageAttribute;
			// Wrapping, separator and quick-insert skipping are handed over with every paragraph
			// because VisitParagraph overwrites them each time.
			_paragraphWriterVisitor.VisitParagraph(paragraphUnit.Properties.ParagraphUnitId, paragraph, _lineWrappingLength, SubtitleLineSeparator, ShouldSkipQuickInserts());
		}

		/// <summary>
		/// Ends with Dispose, so the output is flushed and closed as soon as the remaining content
		/// is written.
		/// </summary>
		public virtual void FileComplete()
        {
			if (_isTtmlFile)
			{
				_subtitleTtmlWriter.CopyElementsAfterParagraphs();
			}
			else
			{
				WriteRemainingBlocks();
			}

			Dispose();
		}
        
		protected void WriteRemainingBlocks()
		{
			while (_currentBlock != null)
			{
				_writerService.Write(_currentBlock.Lines);
				_currentBlock = _sourceBlockReader.Read();
			}
		}

		public void Complete()
        {
			Dispose();
		}
        
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~SubtitlesWriter()
		{
			Dispose(false);
		}

		/// <summary>
		/// Setting the reader to null after disposal lets later calls skip it through the null
		/// check.
		/// </summary>
		protected virtual void Dispose(bool isDisposing)
		{
			_writerService.Dispose();
			_subtitleTtmlWriter?.DisposeStreamWriter();
			_sourceBlockReader?.Dispose();
			_sourceBlockReader = null;
		}

		/// <summary>
		/// Looks only at dependency files with id "Subtitles.DependencyFileId", preferring the
		/// current path and falling back to the original path when that file exists on disk. If
		/// neither path exists, it throws FileNotFoundException.
		/// </summary>
		private string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
		{
			foreach (IDependencyFileProperties dependencyFile in fileProperties.DependencyFiles)
			{
				if (dependencyFile.Id != "Subtitles.DependencyFileId")
				{
					continue;
				}

				if (dependencyFile.FileExists)
				{
					return dependencyFile.CurrentFilePath;
				}

				if (new FileInfo(dependencyFile.OriginalFilePath).Exists)
				{
					return dependencyFile.OriginalFilePath;
				}
			}

			throw new FileNotFoundException(StringResources.SourceFileNotFoundError);
		}

		/// <summary>
		/// With source "en" and target "de" under ChangeSourceToTarget, "EN" becomes "de" because
		/// the comparison ignores case, while "fr" is kept; unknown settings keep the value.
		/// </summary>
		public string GetNewValueForLanguageAttribute(string langAttrValue)
		{
			var sourceLanguage = FileProperties.FileConversionProperties.SourceLanguage;
			var targetLanguage = FileProperties.FileConversionProperties.TargetLanguage;

			switch (SubtitlesWriterSettings.LangSetting)
			{
				case "DoNotChange":
					return langAttrValue;					
				case "ChangeSourceToTarget":
					return string.Equals(sourceLanguage.IsoAbbreviation, langAttrValue, StringComparison.OrdinalIgnoreCase) ? targetLanguage.IsoAbbreviation : langAttrValue;
				case "ChangeAllToTarget":
					return targetLanguage.IsoAbbreviation;
				default:
					return langAttrValue;
			}
		}

		/// <summary>
		/// The output encoding comes first, then the original encoding, then UTF-8. A non-Unicode
		/// original is replaced by the ANSI code page of a valid target language, so a Windows-1252
		/// source translated into Russian is written as code page 1251.
		/// </summary>
		protected virtual Encoding GetTargetEncoding(IFileProperties fileProperties, bool hasUtf8Bom)
		{
			var settings = fileProperties.FileConversionProperties;
			var encoding = OutputFileProperties?.Encoding?.Encoding;
			if (encoding == null && settings.OriginalEncoding != null)
            {
                encoding = settings.OriginalEncoding.Encoding;

                if (!IsUnicode(settings.OriginalEncoding) && settings.TargetLanguage != null &&
                    settings.TargetLanguage.IsValid)
                {
                    encoding = Encoding.GetEncoding(settings.TargetLanguage.CultureInfo.TextInfo.ANSICodePage);
                }
            }
            else if (encoding == null)
			{
				encoding = Encoding.UTF8;
			}

			// An encoding equal to Encoding.UTF8 is rebuilt so the BOM follows the WriteUtf8Bom
			// setting; every other encoding is wrapped in the decorator.
			if (encoding.Equals(Encoding.UTF8))
			{
				encoding = new UTF8Encoding(ShouldHaveUtf8Bom(fileProperties.FileConversionProperties, SubtitlesWriterSettings));
			}
			else
			{
				encoding = new EncodingDecoratorForLowerCaseName(encoding);
			}

			return encoding;
		}

		private static bool ShouldHaveUtf8Bom(IPersistentFileConversionProperties fileProperties, SubtitlesWriterSettings subtitlesWriterSettings)
		{
			switch (subtitlesWriterSettings.WriteUtf8Bom)
			{
				case "Preserve":
					{
						return fileProperties.FileSnifferInfo.GetMetaData(CommonConstants.HasUtf8BomMetadataKey) == bool.TrueString;
					}
				case "AddIfMissing":
					return true;
				case "RemoveIfPresent":
					return false;
				// Default in case of unexpected values
				default:
					return true;
			}
		}

		/// <summary>
		/// A codepage without an Encoding counts as non-Unicode, while a null codepage throws.
		/// </summary>
		private static bool IsUnicode(Codepage codepage)
		{
			if (codepage == null)
			{
				throw new ArgumentNullException(nameof(codepage));
			}

			switch (codepage.Encoding?.CodePage)
			{
				case 1200: // UTF-16, little endian
				case 1201: // UTF-16, big endian
				case 12000: // UTF-32, little endian
				case 12001: // UTF-32, big endian
				case 65000: // UTF-7
				case 65001: // UTF-8
					return true;
			}

			return false;
		}

		/// <summary>
		/// Falls back to Environment.NewLine when no line-break type was sniffed.
		/// </summary>
		protected virtual string GetLineBreakType(IFileProperties fileProperties) => 
			fileProperties.FileConversionProperties.FileSnifferInfo?.GetMetaData(CommonConstants.LineBreakTypeMetadataKey) ?? Environment.NewLine;

		/// <summary>
		/// SubViewer-style .sub and .sbv output gets no b, i or u tags for quick inserts.
		/// </summary>
		private bool ShouldSkipQuickInserts() => 
			_sourceFileExtension == ".sub" || _sourceFileExtension == ".sbv";

		/// <summary>
		/// Passed to SubtitleBlockReader as its line-break callback. While the count is positive,
		/// it decrements the count instead of writing.
		/// </summary>
		private void HandleLineBreakBetweenBlocks()
		{
			if (_ignoreLineFeedsCount > 0)
			{
				_ignoreLineFeedsCount--;
				return;
			}

			_writerService.WriteLine();
		}
	}
}
