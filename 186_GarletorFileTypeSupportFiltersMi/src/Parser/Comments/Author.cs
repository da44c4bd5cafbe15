/*
 * Holds one comment author's numeric id, name and initials alongside integer index and colour
 * values, all as plain settable properties.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class Author
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Initials { get; set; }
        public int OriginalLastIndex { get; set; }
        public int NewLastIndex { get; set; }
        public int ColourIndex { get; set; }
    }
}
