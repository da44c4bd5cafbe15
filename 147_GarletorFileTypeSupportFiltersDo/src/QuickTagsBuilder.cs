using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries
{
    internal class QuickTagsBuilder : AbstractQuickTagBuilder
    {
        /// <summary>
        /// The name of the plugin assembly for the file type support
        /// </summary>
        private static string FILTERS_RESOURCE_ASSEMBLY = "Garletor.FileTypeSupport.Filters.Resources";


        /// <summary>
        /// Builds the default <see cref="IList"/>that contains the set of quicktags supported by this filter.
        /// </summary>
        /// <returns>An <see cref = "IList" />that contains the built quicktags</returns>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            QuickTagsBuilder builder = new QuickTagsBuilder();
            return builder.CreateStandardQuickTags();
        }


        /// <summary>
        /// Creates an list which contains the standard set of quicktags supported by this filter.
        /// </summary>
        /// <returns></returns>
        internal IList<IQuickTag> CreateStandardQuickTags()
        {
            IList<IQuickTag> quickTags = new List<IQuickTag>();
            // The default bidi quick tags come first, followed by the quote and hot key tags.
            CreateDefaultBidiQuickTags().ToList().ForEach(value => quickTags.Add(value));

            // German opening and closing quotes
            quickTags.Add(CreateTextPair(GermanQuotes, "„ “", StringResources.GermanQuotesQuickTagDescription,
                "„", "“", "„ “",
                FILTERS_RESOURCE_ASSEMBLY, "Garletor.FileTypeSupport.Filters.Resources.quickTagSpanishQuotes.ico"));

            // English straight double quotes
            quickTags.Add(CreateTextPair(EnglishStraightQuotes, "“ ”", StringResources.EnglishStraightQuotesQuickTagDescription,
                "“", "”", "“ ”",
                FILTERS_RESOURCE_ASSEMBLY, "Garletor.FileTypeSupport.Filters.Resources.quickTagDoubleQuotes.ico"));


            // French opening and closing quotes
            quickTags.Add(CreateTextPair(FrenchQuotes, "«\u00A0»", StringResources.FrenchQuotesQuickTagDescription,
                "«", "»", "«\u00A0»",
                FILTERS_RESOURCE_ASSEMBLY, "Garletor.FileTypeSupport.Filters.Resources.quickTagFrenchQuotes.ico"));

            // The hot key tag is a placeholder that inserts "&", the character the hot key check
            // counts.
            quickTags.Add(CreatePlaceholder(HotKey,"&","&","&", StringResources.HotKeyQuickTagDescription,
                true, null,null,false, false,"&"));
            return quickTags;
        }

        #region QuickTags Names
        public const string GermanQuotes = "GermanQuotes";
        public const string EnglishStraightQuotes = "EnglishStraightQuotes";
        public const string FrenchQuotes = "FrenchQuotes";
        public const string HotKey = "HotKey";
       
        #endregion QuickTags Names
    }
}
