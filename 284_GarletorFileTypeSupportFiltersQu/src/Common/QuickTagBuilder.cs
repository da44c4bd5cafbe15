using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Collections.Generic;
using Localization = Garletor.FileTypeSupport.Filters.QuarkXPress.Resources.StringResources;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Common
{
    /// <summary>
    /// A class for building a standard set of Quick Tags for QuarkXPress files.
    /// </summary>
    public class QuickTagBuilder : AbstractQuickTagBuilder
    {
        /// <summary>
        /// Builds a standard set of Quick Tags for QuarkXPress files.
        /// </summary>
        /// <returns>The standard set of Quick Tags.</returns>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            // Create a builder instance and use it to create a new list of Quick Tags.
            QuickTagBuilder builder = new QuickTagBuilder();
            // A fresh builder each call, so every caller gets its own list.
            return builder.CreateStandardQuickTags();
        }

        /// <summary>
        /// Internal implementation of the method for creating the standard set of QuarkXPress Quick Tags.
        /// </summary>
        /// <returns>The standard set of Quick Tags.</returns>
        internal IList<IQuickTag> CreateStandardQuickTags()
        {
            // NOTE: Because QuickTags are persisted by their ID, the IDs allocated to them here
            // should not be reused later for possibly different tags.

            return new List<IQuickTag>
            {
                // The format tags, with start pattern and end pattern including delimiters
                CreateDefaultTagPair(
                    QuickTagDefaultId.Bold,
                    @"<B>",
                    @"<B>",
                    "B"),
                CreateDefaultTagPair(
                    QuickTagDefaultId.Italic,
                    @"<I>",
                    @"<I>",
                    "I"),
                CreateDefaultTagPair(
                    QuickTagDefaultId.Underline,
                    @"<U>",
                    @"<U>",
                    "U"),
                CreateDefaultTagPair(
                    QuickTagDefaultId.Strikethrough,
                    @"<->",
                    @"<->",
                    "-"),
                CreateDefaultTagPair(
                    QuickTagDefaultId.Superscript,
                    @"<+>",
                    @"<+>",
                    "+"),
                CreateDefaultTagPair(
                    QuickTagDefaultId.Allcaps,
                    @"<H>",
                    @"<H>",
                    "SmallCaps"),
                // The generic placeholder tags, with patterns including delimiters
                CreateDefaultPlaceholder(
                    QuickTagDefaultId.NonBreakingHyphen,
                    @"<\!->",
                    "!-",
                    false,
                    false),
                CreateDefaultPlaceholder(
                    QuickTagDefaultId.NonBreakingSpace,
                    @"<\h>",
                    "h",
                    false,
                    false),
                CreateDefaultPlaceholder(
                    QuickTagDefaultId.Indent,
                    @"<\!s>",
                    "!s",
                    true),
                CreateDefaultPlaceholder(
                    QuickTagDefaultId.FlushRight,
                    @"<\_>",
                    "_",
                    true),
                CreateDefaultPlaceholder(
                    QuickTagDefaultId.ToTabStop,
                    @"<\a>",
                    "a",
                    true),
                CreateDefaultPlaceholder(
                    QuickTagDefaultId.ParagraphReturn,
                    @"<\n>",
                    @"\n",
                    true,
                    true),
                // The additional QuickTag defintions
                CreateTagPair(
                    Localization.QuickInsert_DoubleQuote_Name,
                    @"<\#147>",
                    @"<\#148>",
                    "\"",
                    Localization.QuickInsert_DoubleQuote_Name,
                    Localization.QuickInsert_DoubleQuote_Description,
                    "Garletor.FileTypeSupport.Filters.Resources",
                    "Garletor.FileTypeSupport.Filters.Resources.quickTagDoubleQuotes.ico",
                    true),
                CreateTagPair(
                    Localization.QuickInsert_FrenchQuote_Name,
                    @"<\#171><\!s>",
                    @"<\!s><\#187>",
                    "«»",
                    Localization.QuickInsert_FrenchQuote_Name,
                    Localization.QuickInsert_FrenchQuote_Description,
                    "Garletor.FileTypeSupport.Filters.Resources",
                    "Garletor.FileTypeSupport.Filters.Resources.quickTagFrenchQuotes.ico",
                    true),
                CreateTagPair(
                    Localization.QuickInsert_GermanQuote_Name,
                    @"<\#132>",
                    @"<\#147>",
                    "„“",
                    Localization.QuickInsert_GermanQuote_Name,
                    Localization.QuickInsert_GermanQuote_Description,
                    "Garletor.FileTypeSupport.Filters.Resources",
                    "Garletor.FileTypeSupport.Filters.Resources.quickTagSpanishQuotes.ico",
                    true),
            };
        }
    }
}
