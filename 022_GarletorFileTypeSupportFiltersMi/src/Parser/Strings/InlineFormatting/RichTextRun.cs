/*
 * One run of a string item: its text plus optional formatting, where HasProperties is false when
 * RunProperties is null or empty.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
    internal class RichTextRun
    {
        public RunProperties RunProperties { get; set; }
        public string Text { get; set; }
        
        public bool HasProperties
        {
            get
            {
                return RunProperties != null && !RunProperties.IsEmpty;
            }
        }

        public void ApplyFont(Font font)
        {
            if (RunProperties == null)
            {
                // RunProperties is created on first use, so a run has properties only once a font
                // is applied.
                RunProperties = new RunProperties();
            }
            RunProperties.ApplyFont(font);
        }
    }
}
