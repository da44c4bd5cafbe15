/*
 * Supplies the DocBook quick tags: italic, subscript and superscript defaults mapped to DocBook
 * elements, plus an inline quote pair, all finished by the inherited bidi builder.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings
{
    /// <summary>
    /// Builds a list of quick tags for the DocBook filter.
    /// </summary>
    public class DocBookQuickTagBuilder : DefaultBidiQuickTagBuilder
    {
        /// <summary>
        /// Creates the standard quick tags.
        /// </summary>
        /// <returns>A list of standard quick tags.</returns>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            // An instance is needed because the tag helpers are inherited instance methods of the
            // base builder.
            DocBookQuickTagBuilder qtb = new DocBookQuickTagBuilder();
            return qtb.CreateStandardQuickTags();
        }

        internal IList<IQuickTag> CreateStandardQuickTags()
        {
            IList<IQuickTag> stdTags = new List<IQuickTag>();

            // Italic is represented by the DocBook emphasis element pair.
            stdTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, "<emphasis>", "</emphasis>", "i"));
            stdTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Subscript, "<subscript>", "</subscript>", "sub"));
            stdTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Superscript, "<superscript>", "</superscript>", "sup"));
            // Unlike the three pairs above, quote has no default id and takes a localized name and
            // description.
            stdTags.Add(CreateTagPair("quote", "quote", "quote", "quote",
                Resources.InlineQuotationName, Resources.InlineQuotationDescription, null, null, true, null, false, true, true));

            return BuildDefaultBidiQuickTags(stdTags);
        }
    }
}
