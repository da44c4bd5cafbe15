/*
 * Holds the shape id, own id, name, title and email of a signature line as settable strings.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration
{
    internal class SignatureLineProperty
    {
        public string ShapeId { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Email { get; set; }
    }
}
