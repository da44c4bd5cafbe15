/*
 * Lists the option values for the presentation filter's settings. Most members carry a Description
 * attribute holding a fixed string. For the note, shape order and hyperlink enums, that string
 * comes from StringConstants, so changing a constant there changes the member's text.
 */
using System.ComponentModel;

using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003
{
    /// <summary>
    /// Each Description here repeats its member name as a separate literal, so renaming a member
    /// needs the attribute edited too for the two to stay equal.
    /// </summary>
    public enum ZoomMode
    {
        [Description("Percent25")]
        Percent25,
        [Description("Percent50")]
        Percent50,
        [Description("Percent75")]
        Percent75,
        [Description("Percent100")]
        Percent100,
        [Description("FitToPage")]
        FitToPage
    }

    public enum NoteType
    {
        [Description(StringConstants.SettingNotesAfterEverySlide)]
        AfterEverySlide,
        [Description(StringConstants.SettingNotesAfterAllSlides)]
        AfterAllSlides,
        [Description(StringConstants.SettingNoNotes)]
        Exclude
    }

    public enum ViewMode
    {
        /// <summary>
        /// Unlike the other enums here, these members have no Description attribute, and their
        /// values are implicit: Normal is 0 and OutlineView is 1.
        /// </summary>
        Normal,
        OutlineView
    }

    public enum ShapeOrderType
    {
        [Description(StringConstants.SettingTopLeftBottomRightByRow)]
        TopLeftBottomRightByRow,
        [Description(StringConstants.SettingTopRightBottomLeftByRow)]
        TopRightBottomLeftByRow,
        [Description(StringConstants.SettingTopLeftBottomRightByCol)]
        TopLeftBottomRightByColumn,
        [Description(StringConstants.SettingTopRightBottomLeftByCol)]
        TopRightBottomLeftByColumn
    }

    public enum HyperlinkProcessingType
    {
        [Description(StringConstants.SettingsAlwaysProcessHyperlinks)]
        AlwaysProcess,
        [Description(StringConstants.SettingsOnlyHyperlinkText)]
        TextOnly,
        [Description(StringConstants.SettingsNeverProcessHyperlinks)]
        Never
    }
}
