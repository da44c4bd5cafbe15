/*
 * Holds the fixed setting-value strings that the filter's enum Description attributes point to.
 * Because they are const fields, their values are compiled into every place that uses them.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint2003
{
    public class StringConstants
    {
        /// <summary>
        /// General on/off style values, kept apart from the enum-bound strings below.
        /// </summary>
        public const string SettingDefault = "Default";
        public const string SettingOn = "On";
        public const string SettingOff = "Off";
        public const string SettingPartial = "Partial";
        public const string SettingInListsOnly = "InListsOnly";

        /// <summary>
        /// These differ from the HyperlinkProcessingType member names; for example, TextOnly maps
        /// to ExtractOnlyHyperlinkText, so matching by text must use these strings.
        /// </summary>
        public const string SettingsAlwaysProcessHyperlinks = "AlwaysProcessHyperlinks";
        public const string SettingsOnlyHyperlinkText = "ExtractOnlyHyperlinkText";
        public const string SettingsNeverProcessHyperlinks = "NeverProcessHyperlinks";

        public const string SettingNoNotes = "NoNotes";
        public const string SettingNotesAfterAllSlides = "NotesAfterAllSlides";
        public const string SettingNotesAfterEverySlide = "NotesAfterEverySlide";

        public const string SettingTopLeftBottomRightByCol = "TopLeftBottomRightByCol";
        public const string SettingTopLeftBottomRightByRow = "TopLeftBottomRightByRow";
        public const string SettingTopRightBottomLeftByCol = "TopRightBottomLeftByCol";
        public const string SettingTopRightBottomLeftByRow = "TopRightBottomLeftByRow";
    }
}
