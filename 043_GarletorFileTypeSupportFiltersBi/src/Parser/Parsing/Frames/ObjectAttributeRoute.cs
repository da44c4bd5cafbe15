/*
 * Starts a new object attribute on the current frame for each entity named ObjectAttribute and
 * records where it began, so later Tag and Value leaves have an entry to fill.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class ObjectAttributeRoute : FilterRoute<MifEntity>
	{
		private readonly FrameParsingContext _frameParsingContext;

		public ObjectAttributeRoute(FrameParsingContext frameParsingContext)
		{
			_frameParsingContext = frameParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Name == "ObjectAttribute";
		}

		protected override void Handle(MifEntity message)
		{
			// Attributes are appended to the end of the list, so code that reads Last gets the
			// newest one.
			_frameParsingContext.CurrentFrame.ObjectAttributes.Add(new Frame.ObjectAttribute { StartsAt = message.Location });
		}
	}
}
