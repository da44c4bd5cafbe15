/*
 * Maps a tag pair to a short tag name when its start tag id parses as a bold, italic or underline
 * quick insert, using one definitions manager shared by all callers.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer
{
    internal static class QuickInsertReplacer
    {
        private static readonly IQuickInsertDefinitionsManager DefinitionsManager = new QuickInsertDefinitionsManager();

        private static readonly Dictionary<QuickInsertIds, string> QuickInsertReplacementNames = new Dictionary<QuickInsertIds, string>
        {
            { QuickInsertIds.qBold, "b" },
            { QuickInsertIds.qItalic, "i" },
            { QuickInsertIds.qUnderline, "u" }
        };

        public static bool IsQuickInsert(IAbstractMarkupData markupData)
        {
            return DefinitionsManager.IsQuickInsert(markupData);
        }

        /// <summary>
        /// Returns false with a null name both when the id is not a quick insert and when it is one
        /// without an entry here, which is any quick insert other than bold, italic or underline.
        /// </summary>
        public static bool TryGetTagName(ITagPair tagPair, out string quickInsertTagName)
        {
            quickInsertTagName = null;

            if (DefinitionsManager.TryParseQuickInsertId(tagPair.StartTagProperties.TagId.Id, out QuickInsertIds quickInsertId) &&
                QuickInsertReplacementNames.TryGetValue(quickInsertId, out string tagName))
            {
                quickInsertTagName = tagName;
                return true;
            }

            return false;
        }
    }
}
