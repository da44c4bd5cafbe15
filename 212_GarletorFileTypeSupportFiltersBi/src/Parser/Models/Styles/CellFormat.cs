/*
 * A cell style entry whose new instances start with Font.Default and Alignment.Default, both
 * flagged as applied.
 */
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    internal class CellFormat
    {
        public Font Font { get; set; }
        public bool ApplyFont { get; set; }
        public Alignment Alignment { get; set; }
        public bool ApplyAlignment { get; set; }
        public CellFormat()
        {
            Font = Font.Default;
            Alignment = Alignment.Default;
            ApplyFont = true;
            ApplyAlignment = true;
        }
    }
}
