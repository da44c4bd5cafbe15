namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Determines how the content will render in grid or editor cell.
    /// </summary>
    public enum FormattingDisplayStyle
    {
        /// <summary>
        /// This is the default behavior. Markup tags are created for all inline formatting, and advanced tag placeholder colors
        /// are used based on the type of the content.
        /// </summary>
        ShowAllTagsandFormatting = 0,

        /// <summary>
        /// Similar to default behavior except that tag placeholders are always black and lack indicater symbols.
        /// </summary>
        ShowFormattingOnly,

        /// <summary>
        /// Formatting for non-paired tags is ignored, showing tags only.
        /// </summary>
        ShowTagsOnly
    }
}
