/*
 * Builds the quick tag list for DITA. It holds five standard formatting pairs (bold, italic,
 * underline, subscript, superscript) plus an index-sort-as pair. The list is then run through the
 * base builder's bidirectional quick tag step.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Settings
{
    public class DitaQuickTagBuilder : DefaultBidiQuickTagBuilder
    {
        /// <summary>
        /// Each call creates a new builder and a new list, so callers never share a list.
        /// </summary>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            var quickTagBuilder = new DitaQuickTagBuilder();
            return quickTagBuilder.CreateStandardQuickTags();
        }

        internal IList<IQuickTag> CreateStandardQuickTags()
        {
            var quickTags = new List<IQuickTag>();

            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold, "<b>", "</b>", "b"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, "<i>", "</i>", "i"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline, "<u>", "</u>", "u"));

            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Subscript, "<sub>", "</sub>", "sub"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Superscript, "<sup>", "</sup>", "sup"));

            // Unlike the five pairs above, this pair has no default id. It is built with
            // CreateTagPair and takes its description from the resources.
            quickTags.Add(CreateTagPair("index-sort-as", "<index-sort-as>", "</index-sort-as>", "index-sort-as", "index-sort-as", Resources.so_Description, "", "", true, null, false, false, false));

            // The caller receives whatever the base method returns for these six tags, passed in
            // this order.
            return BuildDefaultBidiQuickTags(quickTags);
        }
    }
}
