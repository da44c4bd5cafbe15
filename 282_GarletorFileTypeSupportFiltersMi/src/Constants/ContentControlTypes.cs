/*
 * String names for the kinds of content controls a document may contain.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class ContentControlTypes
    {
        public const string Text = "Text";
        public const string DatePicker = "DatePicker";
        public const string CheckBox = "CheckBox";
        public const string ComboBox = "ComboBox";
        public const string DropDownList = "DropDownList";
        public const string Picture = "Picture";

        /// <summary>
        /// Has the same value as Text, so the default and plain-text kinds compare equal as
        /// strings.
        /// </summary>
        public const string Default = "Text";
    }
}
