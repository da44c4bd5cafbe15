/*
 * Gives strongly typed access to the localized texts in this assembly's StringResources table.
 * Each property looks up its key through one ResourceManager, created on first use from the
 * table's base name and this assembly, and passes Culture with the lookup. Lookups therefore
 * follow the current user interface culture unless Culture is set. Only the manager is cached, so
 * a change to Culture shows on the next property read.
 */
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.Processors.WinUI
{
    /// <summary>
    /// The texts of the embedded content settings pages.
    /// </summary>
    internal class StringResources
    {
        /// <summary>
        /// Created lazily by the ResourceManager property below and then reused.
        /// </summary>
        private static ResourceManager resourceMan;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The first access builds the manager; later accesses return that same instance.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Garletor.FileTypeSupport.Filters.Processors.WinUI.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Culture is null by default, and then ResourceManager.GetString uses the thread's current
        /// UI culture. Setting it makes every property below read the texts of that one culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property looks up its key again on every access. It returns null when no culture in
        /// the fallback chain has an entry for the key.
        /// </summary>
        internal static string SegmentationHint_Include => ResourceManager.GetString("SegmentationHint_Include", Culture);

        internal static string SegmentationHint_IncludeWithText => ResourceManager.GetString("SegmentationHint_IncludeWithText", Culture);

        internal static string SegmentationHint_Exclude => ResourceManager.GetString("SegmentationHint_Exclude", Culture);

        internal static string SegmentationHint_MayExclude => ResourceManager.GetString("SegmentationHint_MayExclude", Culture);

        internal static string EmbeddedContent_Enable => ResourceManager.GetString("EmbeddedContent_Enable", Culture);

        internal static string EmbeddedContent_FilterByStructureInfo => ResourceManager.GetString("EmbeddedContent_FilterByStructureInfo", Culture);

        internal static string EmbeddedContent_StructureInfos => ResourceManager.GetString("EmbeddedContent_StructureInfos", Culture);

        internal static string EmbeddedContent_Rules => ResourceManager.GetString("EmbeddedContent_Rules", Culture);

        internal static string Button_Add => ResourceManager.GetString("Button_Add", Culture);

        internal static string Button_Edit => ResourceManager.GetString("Button_Edit", Culture);

        internal static string Button_Remove => ResourceManager.GetString("Button_Remove", Culture);

        internal static string Button_Advanced => ResourceManager.GetString("Button_Advanced", Culture);

        internal static string Column_TagType => ResourceManager.GetString("Column_TagType", Culture);

        internal static string Column_StartTag => ResourceManager.GetString("Column_StartTag", Culture);

        internal static string Column_EndTag => ResourceManager.GetString("Column_EndTag", Culture);

        internal static string Column_Translate => ResourceManager.GetString("Column_Translate", Culture);

        internal static string TagType_Placeholder => ResourceManager.GetString("TagType_Placeholder", Culture);

        internal static string TagType_TagPair => ResourceManager.GetString("TagType_TagPair", Culture);

        internal static string TagType_Content => ResourceManager.GetString("TagType_Content", Culture);

        internal static string Translatable_Translate => ResourceManager.GetString("Translatable_Translate", Culture);

        internal static string Translatable_NotTranslate => ResourceManager.GetString("Translatable_NotTranslate", Culture);

        internal static string RuleDialog_TitleAdd => ResourceManager.GetString("RuleDialog_TitleAdd", Culture);

        internal static string RuleDialog_TitleEdit => ResourceManager.GetString("RuleDialog_TitleEdit", Culture);

        internal static string RuleDialog_IgnoreCase => ResourceManager.GetString("RuleDialog_IgnoreCase", Culture);

        /// <summary>
        /// MatchRuleDialog passes this text to string.Format with the refused pattern as its only
        /// argument.
        /// </summary>
        internal static string Error_IncorrectRegex => ResourceManager.GetString("Error_IncorrectRegex", Culture);

        internal static string Title_Error => ResourceManager.GetString("Title_Error", Culture);
    }
}
