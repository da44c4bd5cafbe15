/*
 * Reads the ID and ShapeRect leaf tags into the frame that is current in the shared frame stack.
 * Other leaf names are ignored.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class FrameInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		private readonly FrameParsingContext _frameParsingContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly MifObjectModelContext _mifObjectModelContext;

		public FrameInnerEntitiesRoute(FrameParsingContext frameParsingContext,
			EntityScopeContext entityScopeContext, MifObjectModelContext mifObjectModelContext)
		{
			_frameParsingContext = frameParsingContext;
			_entityScopeContext = entityScopeContext;
			_mifObjectModelContext = mifObjectModelContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			// The scope check limits this route to leaves directly inside a Frame, so ID or
			// ShapeRect tags of a child collection are not written to the frame.
			return message.Type == EntityType.LeafTag && _entityScopeContext.CurrentScope.Name == "Frame";
		}

		protected override void Handle(MifEntity message)
		{
			if (message.Name == "ID")
			{
				_frameParsingContext.CurrentFrame.Id = message.Value;
			}
			else if (message.Name == "ShapeRect")
			{
				// The raw ShapeRect text is passed together with the model's Units to set the
				// frame's top and left offsets.
				_frameParsingContext.CurrentFrame.SetTopAndLeftOffset(message.Value, _mifObjectModelContext.Units);
			}
		}
	}
}
