/*
 * Holds the text values of a document's core properties, one settable string per property, with no
 * validation and no defaults.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class CorePropertiesContent
    {
        public string Author { get; set; }
        public string Comments { get; set; }
        public string Info { get; set; }
        public string FileName { get; set; }
        public string Keywords { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
    }
}
