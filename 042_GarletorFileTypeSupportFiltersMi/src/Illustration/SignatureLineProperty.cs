/*
 * Holds a signature line's id, name, title and email, plus the id of its shape.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	internal class SignatureLineProperty
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Title { get; set; }
		public string Email { get; set; }
		public string ShapeId { get; set; }
	}
}
