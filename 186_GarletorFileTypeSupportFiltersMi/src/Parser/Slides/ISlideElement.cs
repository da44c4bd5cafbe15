/*
 * Lets slide content parts be walked by a visitor through double dispatch.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal interface ISlideElement
	{
		void AcceptVisitor(SlideContentVisitor visitor);
	}
}
