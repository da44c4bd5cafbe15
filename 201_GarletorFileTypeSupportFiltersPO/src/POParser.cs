using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PO.Services;
using Garletor.FileTypeSupport.Filters.PO.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO
{
    /// <summary>
    /// Reads a PO file block by block (blocks are separated by blank lines). An entry (msgid and
    /// msgstr) becomes a paragraph unit with the msgid as source and the msgstr as target; a plural
    /// entry has one segment pair a msgstr[n]. The entry with an empty msgid is the header, and a
    /// block that is no entry (obsolete entries, loose comments) stays a structure unit. Each unit's
    /// first context keeps the block as written ("rawcontent"), from which the writer rebuilds it.
    /// </summary>
    internal class POParser : AbstractBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        internal const string FieldContextType = "garletor:field";
        internal const string MsgctxtContextType = "PO:msgctxt";

        private readonly CommonSettings _settings = new CommonSettings();
        private IFileProperties _fileProperties;
        private string _lineBreak = "\n";
        private int _segmentId;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            // The writer splits the raw content at the line break the sniffer found, so the
            // blocks are joined with the same one.
            var snifferInfo = properties.FileConversionProperties.FileSnifferInfo;
            if (snifferInfo != null && snifferInfo.MetaDataContainsKey("LineBreakType"))
            {
                _lineBreak = snifferInfo.GetMetaData("LineBreakType");
            }
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
        }

        public override bool ParseNext()
        {
            var encoding = EncodingHelper.GetSourceEncoding(_fileProperties);
            var lines = File.ReadAllText(_fileProperties.FileConversionProperties.InputFilePath, encoding)
                .Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);

            var blockNumber = 0;
            foreach (var block in SplitBlocks(lines))
            {
                Output.ProcessParagraphUnit(CreateParagraphUnit(block, ++blockNumber));
            }

            OnProgress(100);
            return false;
        }

        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();
        }

        private IParagraphUnit CreateParagraphUnit(List<string> block, int blockNumber)
        {
            var rawContent = string.Concat(block.Select(line => line + _lineBreak));
            var msgid = GetFieldValue(block, "msgid ");
            var msgstr = GetFieldValue(block, "msgstr ");
            var plurals = GetPluralValues(block);
            var isEntry = msgid != null && (msgstr != null || plurals.Count > 0);

            var isHeader = isEntry && msgid.Length == 0;
            var paragraphUnit = ItemFactory.CreateParagraphUnit(isEntry && !isHeader ? LockTypeFlags.Unlocked : LockTypeFlags.Structure);
            paragraphUnit.Properties.ParagraphUnitId = new ParagraphUnitId(blockNumber.ToString(CultureInfo.InvariantCulture));

            var contexts = PropertiesFactory.CreateContextProperties();
            var field = PropertiesFactory.CreateContextInfo(FieldContextType);
            field.DisplayName = "msgid";
            field.Description = isHeader ? "header" : isEntry ? "field" : "structure";
            field.SetMetaData("rawcontent", rawContent);
            contexts.Contexts.Add(field);
            paragraphUnit.Properties.Contexts = contexts;
            if (!isEntry || isHeader)
            {
                return paragraphUnit;
            }

            var msgctxt = GetFieldValue(block, "msgctxt ");
            if (msgctxt != null)
            {
                var context = PropertiesFactory.CreateContextInfo(MsgctxtContextType);
                context.DisplayName = StringResources.FieldContext;
                context.Description = Decode(msgctxt);
                contexts.Contexts.Add(context);
            }
            AddComments(paragraphUnit, block);

            var isFuzzy = block.Any(line => line.StartsWith("#,", StringComparison.Ordinal) && line.Contains("fuzzy"));
            if (plurals.Count > 0)
            {
                field.SetMetaData("plural", plurals.Count.ToString(CultureInfo.InvariantCulture));
                var msgidPlural = GetFieldValue(block, "msgid_plural ") ?? msgid;
                for (var index = 0; index < plurals.Count; index++)
                {
                    AddSegmentPair(paragraphUnit, index == 0 ? msgid : msgidPlural, plurals[index] ?? string.Empty, isFuzzy);
                }
                return paragraphUnit;
            }

            if (msgstr.Length == 0 && _settings.SegmentUntranslatedSections)
            {
                // Left as text: the segmentation splits an untranslated entry into sentences.
                paragraphUnit.Source.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(Decode(msgid))));
                return paragraphUnit;
            }
            AddSegmentPair(paragraphUnit, msgid, msgstr, isFuzzy);
            return paragraphUnit;
        }

        private void AddSegmentPair(IParagraphUnit paragraphUnit, string source, string target, bool isFuzzy)
        {
            var properties = ItemFactory.CreateSegmentPairProperties();
            properties.Id = new SegmentId((++_segmentId).ToString(CultureInfo.InvariantCulture));
            var sourceSegment = ItemFactory.CreateSegment(properties);
            sourceSegment.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(Decode(source))));
            paragraphUnit.Source.Add(sourceSegment);

            var targetSegment = ItemFactory.CreateSegment(properties);
            if (target.Length > 0)
            {
                targetSegment.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(Decode(target))));
                properties.ConfirmationLevel = isFuzzy ? ConfirmationLevel.Draft : ConfirmationLevel.Translated;
            }
            paragraphUnit.Target.Add(targetSegment);
        }

        /// <summary>
        /// Extracted comments ("#.") and translator comments ("# ") become comments of the unit.
        /// </summary>
        private void AddComments(IParagraphUnit paragraphUnit, IEnumerable<string> block)
        {
            foreach (var line in block)
            {
                string author;
                if (line.StartsWith("#.", StringComparison.Ordinal))
                {
                    author = StringResources.CommentTypeExtracted;
                }
                else if (line.StartsWith("# ", StringComparison.Ordinal) || line == "#")
                {
                    author = StringResources.CommentTypeTranslator;
                }
                else
                {
                    continue;
                }
                if (paragraphUnit.Properties.Comments == null)
                {
                    paragraphUnit.Properties.Comments = PropertiesFactory.CreateCommentProperties();
                }
                paragraphUnit.Properties.Comments.Add(PropertiesFactory.CreateComment(line.Substring(Math.Min(2, line.Length)).Trim(), author, Severity.Low));
            }
        }

        /// <summary>
        /// The value of the field the keyword starts (e.g. "msgid "), its quoted strings joined and
        /// still escaped as written; null when the block has no such field.
        /// </summary>
        /// <summary>
        /// The blocks of the file: its runs of non-blank lines, one list each.
        /// </summary>
        internal static IEnumerable<List<string>> SplitBlocks(IEnumerable<string> lines)
        {
            var block = new List<string>();
            foreach (var line in lines.Concat(new[] { string.Empty }))
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    block.Add(line);
                }
                else if (block.Count > 0)
                {
                    yield return block;
                    block = new List<string>();
                }
            }
        }

        /// <summary>
        /// The values of the block's plural forms ("msgstr[n]"), in their order; null for one with no value.
        /// </summary>
        internal static List<string> GetPluralValues(IList<string> block)
        {
            return block.Where(line => line.StartsWith("msgstr[", StringComparison.Ordinal))
                .Select(line => GetFieldValue(block, line.Substring(0, line.IndexOf(']') + 1) + " "))
                .ToList();
        }

        internal static string GetFieldValue(IList<string> block, string keyword)
        {
            var start = -1;
            for (var index = 0; index < block.Count; index++)
            {
                if (block[index].StartsWith(keyword, StringComparison.Ordinal))
                {
                    start = index;
                    break;
                }
            }
            if (start == -1)
            {
                return null;
            }

            var value = new StringBuilder(Unquote(block[start].Substring(keyword.Length)));
            for (var index = start + 1; index < block.Count && block[index].StartsWith("\"", StringComparison.Ordinal); index++)
            {
                value.Append(Unquote(block[index]));
            }
            return value.ToString();
        }

        internal static string Unquote(string text)
        {
            text = text.Trim();
            if (text.StartsWith("\"", StringComparison.Ordinal))
            {
                text = text.Substring(1);
            }
            return text.EndsWith("\"", StringComparison.Ordinal) ? text.Substring(0, text.Length - 1) : text;
        }

        /// <summary>
        /// The "\n" escape becomes a line break, which the writer turns back into "\n" ending a
        /// quoted line; other escapes stay as written, as the writer writes the text back unchanged.
        /// </summary>
        internal static string Decode(string value)
        {
            var text = new StringBuilder(value.Length);
            for (var index = 0; index < value.Length; index++)
            {
                if (value[index] == '\\' && index + 1 < value.Length)
                {
                    index++;
                    if (value[index] == 'n')
                    {
                        text.Append('\n');
                        continue;
                    }
                    text.Append('\\');
                }
                text.Append(value[index]);
            }
            return text.ToString();
        }
    }
}
