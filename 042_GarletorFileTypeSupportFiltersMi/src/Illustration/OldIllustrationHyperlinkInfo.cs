/*
 * Carries an illustration hyperlink's target address and title, set through properties after
 * parameterless construction.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
    public class OldIllustrationHyperlinkInfo
    {
        public string Href { get; set; }
        public string Title { get; set; }

        public OldIllustrationHyperlinkInfo() { }
    }
}
