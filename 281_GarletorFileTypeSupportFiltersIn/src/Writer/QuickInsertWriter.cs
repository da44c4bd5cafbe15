/*
 * Swaps quick-insert inline tags for fixed INX tag pairs during writing. InlineStartTag records
 * every start tag on a stack. If the tag's id parses as a quick-insert id that has an entry in the
 * static table, it returns that entry's start tag. InlineEndTag pops the most recent start tag and
 * returns the end tag from the same table entry. Start and end calls must therefore come in
 * properly nested order, and a null result means the tag has no replacement.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer
{
    internal class QuickInsertWriter
    {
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
        /// Used only to turn a tag id string into a QuickInsertIds value; ids that do not parse get
        /// no replacement.
        /// </summary>
        private readonly IQuickInsertDefinitionsManager _quickInsertsDefinitions = new QuickInsertDefinitionsManager();   
        /// <summary>
        /// Holds every opened start tag, quick insert or not, so each end tag can be paired with
        /// its start by nesting depth.
        /// </summary>
        private Stack<IStartTagProperties> _openedTags = new Stack<IStartTagProperties>();

        /// <summary>
        /// Static and shared by all writers, so each lookup hands back the same property instances
        /// rather than copies. SoftBreak is the one entry built from so tags with no formatting;
        /// the others open a cf element with one attribute.
        /// </summary>
        public static IReadOnlyDictionary<QuickInsertIds, TagPair> ReplacementTagsForQuickInsert =
            new Dictionary<QuickInsertIds, TagPair>
            {
                {QuickInsertIds.Bold, CreateTagPair("<cf bold=\"true\">", "</cf>", "cf", UserFormattingType.Bold.CreateFormatting())},
                {QuickInsertIds.Italic, CreateTagPair("<cf italic=\"true\">", "</cf>", "cf", UserFormattingType.Italic.CreateFormatting())},
                {QuickInsertIds.Underline, CreateTagPair("<cf underline=\"true\">", "</cf>", "cf", UserFormattingType.Underline.CreateFormatting())},
                {QuickInsertIds.Subscript, CreateTagPair("<cf position=\"subscript\">", "</cf>", "cf", UserFormattingType.Subscript.CreateFormatting())},
                {QuickInsertIds.Superscript, CreateTagPair("<cf position=\"superscript\">", "</cf>", "cf", UserFormattingType.Superscript.CreateFormatting())},
                {QuickInsertIds.SmallCaps, CreateTagPair("<cf case=\"smallcaps\">", "</cf>", "cf", UserFormattingType.SmallCaps.CreateFormatting())},
                {QuickInsertIds.NoBold, CreateTagPair("<cf bold=\"false\">", "</cf>", "cf", UserFormattingType.NoBold.CreateFormatting())},
                {QuickInsertIds.NoItalic, CreateTagPair("<cf italic=\"false\">", "</cf>", "cf", UserFormattingType.NoItalic.CreateFormatting())},
                {QuickInsertIds.NoUnderline, CreateTagPair("<cf underline=\"false\">", "</cf>", "cf", UserFormattingType.NoUnderline.CreateFormatting())},
                {QuickInsertIds.SoftBreak, CreateTagPair("<so>", "</so>", "cf", null)}
            };


        /// <summary>
        /// The end tag copies CanHide, DisplayText, IsSoftBreak and IsWordStop from the start tag
        /// so both halves of the pair behave alike. Formatting is set on the start tag only.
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
             
        /// <returns>Start tag replacement</returns>
        public IStartTagProperties InlineStartTag(IStartTagProperties tagInfo)
        {
            // Pushed before the lookup so that tags without a replacement still take a stack slot.
            // Otherwise their end tags would pop an unrelated start tag.
            _openedTags.Push(tagInfo);
            if (_quickInsertsDefinitions.TryParseQuickInsertId(tagInfo.TagId.Id, out var quickInsertId))
            {
                // For example, an id that parses to Bold yields the start tag whose content is the
                // cf element with bold set to true.
                var startTagReplacement = ReplacementTagsForQuickInsert.ContainsKey(quickInsertId)
                    ? ReplacementTagsForQuickInsert[quickInsertId].StartTag
                    : null;
                if (startTagReplacement != null)
                {
                    return startTagReplacement;
                }
            }
            return null;
        }
      
        /// <returns>End tag replacement</returns>
        public IEndTagProperties InlineEndTag(IEndTagProperties tagInfo)
        {
            // An end tag with no open start gets no replacement instead of failing on an empty
            // stack.
            if (!_openedTags.Any()) return null;

            // The end tag's own properties are ignored; the popped start tag's id alone picks the
            // replacement.
            var startTagInfo = _openedTags.Pop();
            if (_quickInsertsDefinitions.TryParseQuickInsertId(startTagInfo.TagId.Id, out var quickInsertId))
            {
                var endTagReplacement = ReplacementTagsForQuickInsert.ContainsKey(quickInsertId)
                    ? ReplacementTagsForQuickInsert[quickInsertId].EndTag
                    : null;
                if (endTagReplacement != null)
                {
                    return endTagReplacement;
                }
            }
            return null;
        }
    }
}
