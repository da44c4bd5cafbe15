/*
 * Holds the text type of the legacy form field being parsed; both construction and Clear set it to
 * "regular".
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    internal class LegacyFormFieldParserContext
    {
        public virtual string TextType { get; set; }

        public LegacyFormFieldParserContext()
        {
            TextType = "regular";
        }

        public void Clear()
        {
            TextType = "regular";
        }
    }
}
