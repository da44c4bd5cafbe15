/*
 * Plain data for one comment author; the author route in this document sets only Id and Name.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class Author
    {
        public string Id { get; set; }
        
        public string UserId { get; set; }
        
        public string Name { get; set; }
        
        public string Initials { get; set; }
        
        public string ProviderId { get; set; }
    }
}
