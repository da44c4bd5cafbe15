/*
 * Maps a tag pair to the framework formatting item its quick insert id names: the tag id is parsed
 * as a QuickInsertIds name, and eight of those names get an item. An id that does not parse, or
 * parses to a name the switch does not list, returns false with a null item.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.QuickTags
{
    /// <summary>
    /// The formatting a quick insert tag pair (bold, italic, underline, strikethrough, super- and subscript, or their
    /// negations) stands for.
    /// </summary>
    internal static class QuickInsertReplacer
    {
        public static bool TryGetFormattingItem(ITagPair tagPair, out IFormattingItem formattingItem)
        {
            formattingItem = null;
            // Enum.TryParse without the ignoreCase flag is case-sensitive, so the tag id must
            // spell the name exactly, "Bold" and not "bold".
            if (!Enum.TryParse(tagPair.TagProperties.TagId.Id, out QuickInsertIds quickInsertId))
            {
                return false;
            }

            switch (quickInsertId)
            {
                case QuickInsertIds.Bold:
                    formattingItem = new Bold(true);
                    break;
                case QuickInsertIds.Italic:
                    formattingItem = new Italic(true);
                    break;
                case QuickInsertIds.Underline:
                    formattingItem = new Underline(true);
                    break;
                case QuickInsertIds.Strikethrough:
                    formattingItem = new Strikethrough(true);
                    break;
                case QuickInsertIds.Superscript:
                    formattingItem = new TextPosition(TextPosition.SuperSub.Superscript);
                    break;
                case QuickInsertIds.Subscript:
                    formattingItem = new TextPosition(TextPosition.SuperSub.Subscript);
                    break;
                case QuickInsertIds.NoBold:
                    formattingItem = new Bold(false);
                    break;
                case QuickInsertIds.NoItalic:
                    formattingItem = new Italic(false);
                    break;
            }

            // Success is decided by whether a case set an item, which also covers ids the switch
            // does not list.
            return formattingItem != null;
        }
    }
}
