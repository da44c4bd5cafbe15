/*
 * Kinds of illustration, from pictures and shapes to diagrams, charts and embedded objects.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	public enum IllustrationType
	{
		Picture,

		Shape,

		Shape2007,

		Group,

		Group2007,

		GroupShape,

		Canvas,

		Diagram,

		DiagramPoint,

		Chart,

		EmbeddedObject,

		ContentPart
	}
}
