/*
 * Writes Tag and Value leaves into the most recently added object attribute of the current frame.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class ObjectAttributeInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		private readonly FrameParsingContext _frameParsingContext;

		public ObjectAttributeInnerEntitiesRoute(FrameParsingContext frameParsingContext)
		{
			_frameParsingContext = frameParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Name == "Tag" || message.Name == "Value";
		}

		protected override void Handle(MifEntity message)
		{
			// Last throws when the frame has no attributes yet, so an attribute must already have
			// been added.
			var currentObjectAttribute = _frameParsingContext.CurrentFrame.ObjectAttributes.Last();
			switch (message.Name)
			{
				// Tag is overwritten, but Value pieces are appended, so repeated Value entries
				// join into one value.
				case "Tag":
					currentObjectAttribute.Tag = message.Value;
					break;
				case "Value":
					currentObjectAttribute.Value.Append(message.Value);
					break;
			}
		}
	}
}
