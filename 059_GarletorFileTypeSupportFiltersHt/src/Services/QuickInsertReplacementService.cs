/*
 * Turns quick-insert tag pairs found in content into HTML tag pairs such as bold, italic or small
 * caps. The injected definitions manager parses a tag's start tag id into a quick insert id, and
 * that id is looked up in a static table of prebuilt start and end tag properties. Callers should
 * check IsKnownQuickInsert before asking for a replacement, because GetReplacementForQuickInsert
 * only guards the parse step. A replacement is a clone of the found tag that carries cloned
 * properties from the table.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html.Services
{
    internal class QuickInsertReplacementService
    {
        /// <summary>
        /// Used only to turn a tag id string into a quick insert id; the service keeps no other
        /// per-instance state.
        /// </summary>
        private readonly IQuickInsertDefinitionsManager _quickInsertsManager;

        public QuickInsertReplacementService(IQuickInsertDefinitionsManager quickInsertsManager)
        {
            _quickInsertsManager = quickInsertsManager;
        }

        /// <summary>
        /// Gives true only when the id parses and the table has an entry for it, so an id the
        /// manager rejects and a parsed id with no HTML mapping both give false.
        /// </summary>
        public bool IsKnownQuickInsert(TagPairFound tag)
        {
            return _quickInsertsManager.TryParseQuickInsertId(tag.Tag.StartTagProperties.TagId.Id, out var quickInsertId) && ReplacementTagsForQuickInsert.ContainsKey(quickInsertId);
        }

        public TagPairFound GetReplacementForQuickInsert(TagPairFound quickInsertTag)
        {
            if (_quickInsertsManager.TryParseQuickInsertId(quickInsertTag.Tag.StartTagProperties.TagId.Id, out var quickInsertId))
            {
                // The properties are set on a clone, so the caller's tag keeps its original
                // quick-insert properties.
                var replacementTag = (ITagPair)quickInsertTag.Tag.Clone();
                replacementTag.StartTagProperties = ReplacementStartTag(quickInsertId);
                replacementTag.EndTagProperties = ReplacementEndTag(quickInsertId);
                // The replacement carries an empty tag id; it is set on this replacement's own copy of
                // the start tag, so the static table and other replacements keep theirs.
                replacementTag.StartTagProperties.TagId = new TagId("");
                return new TagPairFound(replacementTag);
            }

            // An unparsable id ends here, but a parsed id with no table entry fails earlier, when
            // the lookup in ReplacementStartTag throws KeyNotFoundException.
            throw new ArgumentException($"Unknown quick insert tag {quickInsertTag}");
        }

        private static IStartTagProperties ReplacementStartTag(QuickInsertIds quickInsertId)
        {
            // The shared start tag is cloned so that later edits on the result, such as the
            // blanked id, do not reach the table.
            return (IStartTagProperties)ReplacementTagsForQuickInsert[quickInsertId].StartTag.Clone();
        }

        private static IEndTagProperties ReplacementEndTag(QuickInsertIds quickInsertId)
        {
            return (IEndTagProperties)ReplacementTagsForQuickInsert[quickInsertId].EndTag.Clone();
        }

        /// <summary>
        /// Table value holding one start and one end properties instance; the table is public, so
        /// anyone reading it directly gets these shared instances.
        /// </summary>
        public class TagPair
        {
            public TagPair(IStartTagProperties startTag, IEndTagProperties endTag)
            {
                StartTag = startTag;
                EndTag = endTag;
            }

            public IStartTagProperties StartTag { get; }
            public IEndTagProperties EndTag { get; }
        }

        /// <summary>
        /// The end tag copies CanHide, DisplayText, IsSoftBreak and IsWordStop from the start tag,
        /// so both halves agree. Formatting goes only on the start tag, and no table entry passes
        /// it, so it stays null. For qBold this gives start "&lt;b&gt;" and end "&lt;/b&gt;", both
        /// displayed as "b".
        /// </summary>
        private static TagPair CreateTagPair(string startTagContent, string endTagContent, string displayText, IFormattingGroup formatting = null)
        {
            var startTag = new StartTagProperties
            {
                TagContent = startTagContent,
                Formatting = formatting,
                CanHide = true,
                DisplayText = displayText,
                IsSoftBreak = false,
                IsWordStop = false
            };
            var endTag = new EndTagProperties
            {
                TagContent = endTagContent,
                CanHide = startTag.CanHide,
                DisplayText = startTag.DisplayText,
                IsSoftBreak = startTag.IsSoftBreak,
                IsWordStop = startTag.IsWordStop
            };
            return new TagPair(startTag, endTag);
        }

        /// <summary>
        /// One shared properties pair per quick insert, built once for the whole process; each
        /// replacement gets copies of these instances.
        /// </summary>
        public static readonly IReadOnlyDictionary<QuickInsertIds, TagPair > ReplacementTagsForQuickInsert = new Dictionary<QuickInsertIds, TagPair>
        {
            [QuickInsertIds.qBold] = CreateTagPair("<b>", "</b>", "b"),
            [QuickInsertIds.qItalic] = CreateTagPair("<i>","</i>", "i"),
            [QuickInsertIds.qUnderline] = CreateTagPair("<u>", "</u>", "u"),
            [QuickInsertIds.qSubscript] = CreateTagPair("<sub>", "</sub>", "sub"),
            [QuickInsertIds.qSuperscript] = CreateTagPair("<sup>", "</sup>", "sup"),
            [QuickInsertIds.qSmallCaps] = CreateTagPair("<span style=\"font-variant:small-caps\">", "</span>", "span")
        };
    }
}
