using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Resources;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Collections.Generic;


namespace Garletor.FileTypeSupport.Filters.Icml.UserSettings
{
    public class QuickTagBuilder : AbstractQuickTagBuilder
    {
        /// <summary>
        /// Assembly that holds the quick tag icons. Every icon path below is fully qualified under
        /// this same namespace, so it only resolves against this assembly.
        /// </summary>
        private const string FILTERS_RESOURCE_ASS = "Garletor.FileTypeSupport.Filters.Resources";

        /// <summary>
        /// Creates a list of all standard quick tags i.e. default and icml quick tags.
        /// </summary>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            // The static entry point needs an instance because CreateTagPair, CreateDefaultTagPair
            // and CreateFormatting are instance members of the base builder.
            QuickTagBuilder builder = new QuickTagBuilder();

            return builder.CreateStandardQuickTags();
        }

        private IList<IQuickTag> CreateStandardQuickTags()
        {
            // A new list is built on every call, so callers can change their copy without
            // affecting anyone else's.
            IList<IQuickTag> quickTags = new List<IQuickTag>();

            // 1. add defaults
            // the order that these quicktag ids are added here is the order they will be displayed in code
            // and remembered in settings.
            // Note: we override these default tags because we need a particular tag format and but we
            // have still use the default ids

            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold, "<cf bold=\"true\">", "</cf>", "cf"));
            // Every pair closes with "</cf>" under tag name "cf"; only the attributes on the
            // opening tag tell them apart.
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, "<cf italic=\"true\">", "</cf>", "cf"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline, "<cf underline=\"true\">", "</cf>", "cf"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Subscript, "<cf position=\"subscript\">", "</cf>", "cf"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Superscript, "<cf position=\"superscript\">", "</cf>", "cf"));
            quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.SmallCaps, "<cf case=\"SmallCaps\">", "</cf>", "cf"));

            // 2. add the icml ones

            // for the icml we are providing MS generated resources for the button text, desc and icon, so we can just reference them within the filter else
            // we we'd need a translation factory and provide all 12 languages.
            var factory = PropertiesFactory.FormattingItemFactory;

            quickTags.Add(CreateTagPair(
                "AdobeICMLDocuments.AllCaps",
                "<cf case = \"AllCaps\">", "</cf>", "cf",
                StringResources.AllCapsName, StringResources.AllCapsDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico", true,
                CreateFormatting(factory.Other("Capitalization", "AllCaps")), true, false, false));

            // This sets bold="false" explicitly rather than leaving the attribute out, so it
            // switches bold off instead of only not adding it.
            quickTags.Add(CreateTagPair(
                "AdobeICMLDocuments.NoBold",
                "<cf bold=\"false\">", "</cf>", "cf",
                StringResources.NoBoldName, StringResources.NoBoldDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico", false,
                CreateFormatting(factory.NoBold()), true, false, false));

            quickTags.Add(CreateTagPair(
                "AdobeFrameMakerDocuments.NoItalic",
                "<cf italic=\"false\">", "</cf>", "cf",
                StringResources.NoItalicsName, StringResources.NoItalicsDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico", false,
                CreateFormatting(factory.NoItalic()), true, false, false));

            quickTags.Add(CreateTagPair(
                "AdobeICMLDocuments.NoUnderlining",
                "<cf underline=\"false\">", "</cf>", "cf",
                StringResources.NoUnderlineName, StringResources.NoUnderlineDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico", false,
                CreateFormatting(factory.NoUnderline()), true, false, false));

            // position="normal" resets the text position, so this tag clears subscript as well as
            // superscript.
            quickTags.Add(CreateTagPair(
                "AdobeICMLDocuments.NoSuperscript",
                "<cf position=\"normal\">", "</cf>", "cf",
                StringResources.NoSuperscriptName, StringResources.NoSuperscriptDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico", false,
                CreateFormatting(factory.TextPosition("Normal")), true, false, false));

            // case="normal" resets the same case attribute that AllCaps and SmallCaps set, so it
            // clears either one.
            quickTags.Add(CreateTagPair(
                "AdobeICMLDocuments.NoCaps",
                "<cf case = \"normal\">", "</cf>", "cf",
                StringResources.NoSmallCapsName, StringResources.NoSmallCapsDescription,
                FILTERS_RESOURCE_ASS, "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico", false,
                CreateFormatting(factory.Other("Capitalization", "Normal")), true, false, false));

            // Returns 12 tags: the six defaults first, then the six icml tags, in the order that
            // is displayed and remembered in settings.
            return quickTags;
        }
    }
}
