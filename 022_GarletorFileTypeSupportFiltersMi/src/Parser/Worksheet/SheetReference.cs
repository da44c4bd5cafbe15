namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    /// <summary>
    /// Describes one sheet listed by the workbook; holds only values, with no checks on any of
    /// them.
    /// </summary>
    internal class SheetReference
    {
        public uint SheetId { get; set; }
        public string Name { get; set; }
        public string RelationshipId { get; set; }
        public string RelativePath { get; set; }
        public string Path { get; set; }
        public string RelationType { get; set; }
        public bool IsHidden { get; set; }
    }
}
