/*
 * String names for each kind of content control.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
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
        /// Default is the same string as Text, so the two compare equal wherever they are matched.
        /// </summary>
        public const string Default = Text;
    }
}
