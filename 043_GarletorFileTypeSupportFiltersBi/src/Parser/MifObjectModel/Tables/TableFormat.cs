/*
 * A named table format and its direction.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
    internal class TableFormat
    {
        public string Name { get; set; }
        public string Direction { get; set; }
    }
}
