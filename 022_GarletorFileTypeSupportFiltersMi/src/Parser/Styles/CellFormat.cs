namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// A cell format (xf) of the styles part: its font, whether it applies the font, and the
    /// reading order of its alignment.
    /// </summary>
    internal class CellFormat
    {
        public CellFormat()
        {
            Font = Font.Default;
            ApplyFont = true;
            ReadingOrder = ReadingOrder.ContextDependent;
        }

        public Font Font { get; set; }

        public bool ApplyFont { get; set; }

        public ReadingOrder ReadingOrder { get; set; }
    }
}
