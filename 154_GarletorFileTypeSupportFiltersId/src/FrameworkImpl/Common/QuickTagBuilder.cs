/*
 * Builds the list of formatting quick tags for this filter, in a fixed order. First come six
 * default pairs whose cf opening tags switch on bold, italic, underline, subscript, superscript
 * and small caps. Next come six custom pairs that switch those off again, and last the
 * bidirectional tags supplied by the base class. Every formatting pair closes with
 * IdmlConstants.CfEnd and uses IdmlConstants.CHARSTYLERANGE_TAG. BuildStandardQuickTags only
 * creates a builder and calls CreateStandardQuickTags.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    /// <summary>
    /// CreateDefaultTagPair, CreateTagPair, CreateFormatting and CreateDefaultBidiQuickTags come
    /// from AbstractQuickTagBuilder; this class only supplies the filter's tag list.
    /// </summary>
    public class QuickTagBuilder : AbstractQuickTagBuilder
    {
        /// <summary>
        /// Passed to CreateTagPair next to each icon resource name, and each icon name below begins
        /// with this same namespace.
        /// </summary>
        private const string FILTERS_RESOURCE_ASS = "Garletor.FileTypeSupport.Filters.Resources";

        /// <summary>
        /// Builds the supplied Studio quick tags, 
        /// called from OM.
        /// </summary>
        /// <returns>List of IQuickTags</returns>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            // A fresh builder per call, so each call gets its own new list.
            QuickTagBuilder quickTagBuilder = new QuickTagBuilder();
            return quickTagBuilder.CreateStandardQuickTags();
        }

        /// <summary>Called from UI designer</summary>
        internal IList<IQuickTag> CreateStandardQuickTags()
        {
            IList<IQuickTag> quickTags = new List<IQuickTag>();

            // The opening text is a cf element with one attribute set to true. The order of the
            // Add calls is the order of the returned list.
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold, "<cf bold=\"true\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, "<cf italic=\"true\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline, "<cf underline=\"true\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Subscript, "<cf subscript=\"true\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Superscript, "<cf superscript=\"true\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Smallcaps, "<cf case=\"SmallCaps\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG));

            // The custom pairs mirror the defaults with the attribute set to false. Each also
            // carries a name, a description, an icon resource and a formatting object from
            // CreateFormatting, here Bold(false).
            quickTags.Add(CreateTagPair("AdobeIDMLDocuments.NoBold", "<cf bold=\"false\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG,
                StringResources.NoBoldName, StringResources.NoBoldDescription,
                FILTERS_RESOURCE_ASS,"Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico" , false, CreateFormatting(new Bold(false)), true, false, false));

            quickTags.Add(CreateTagPair("AdobeFrameMakerDocuments.NoItalic", "<cf italic=\"false\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG,
                StringResources.NoItalicsName, StringResources.NoItalicsDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico", false, CreateFormatting(new Italic(false)), true, false, false));

            quickTags.Add(CreateTagPair("AdobeIDMLDocuments.NoUnderlining", "<cf underline=\"false\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG,
                StringResources.NoUnderlineName, StringResources.NoUnderlineDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico", false, CreateFormatting(new Underline(false)), true, false, false));

            // Both this tag and NoSubscript pass TextPosition with SuperSub.Normal as their
            // formatting.
            quickTags.Add(CreateTagPair("AdobeIDMLDocuments.NoSuperscript", "<cf superscript=\"false\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG,
                StringResources.NoSuperscriptName, StringResources.NoSuperscriptDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico", false, CreateFormatting(new TextPosition(TextPosition.SuperSub.Normal)), true, false, false));

            quickTags.Add(CreateTagPair("AdobeIDMLDocuments.NoSubscript", "<cf subscript=\"false\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG,
                StringResources.NoSubscriptName, StringResources.NoSubscriptDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSubscript.ico", false, CreateFormatting(new TextPosition(TextPosition.SuperSub.Normal)), true, false, false));

            // Small caps is switched on with case="SmallCaps" rather than a true flag, so this tag
            // undoes it by setting case to Normal.
            quickTags.Add(CreateTagPair("AdobeFrameMakerDocuments.NoSmallCaps", "<cf case = \"Normal\">", IdmlConstants.CfEnd, IdmlConstants.CHARSTYLERANGE_TAG,
                StringResources.NoSmallCapsName, StringResources.NoSmallCapsDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico", false, CreateFormatting(new TextPosition(TextPosition.SuperSub.Normal)), true, false, false));

            // Add for Bidirectional quick tags
            foreach (IQuickTag quickTag in CreateDefaultBidiQuickTags())
            {
                // Appended after all formatting tags, so the bidi tags always come last.
                quickTags.Add(quickTag);
            }
            return quickTags;
        }
    }
}
