/*
 * Attaches each new math container to the graphic objects of the current frame held in
 * FrameParsingContext.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal class MathInFrameRoute : AbstractMathRoute
	{
		private readonly FrameParsingContext _frameParsingContext;

		public MathInFrameRoute(FrameParsingContext frameParsingContext, MathParsingContext mathParsingContext, EntityScopeContext entityScopeContext)
			: base(mathParsingContext, entityScopeContext)
		{
			_frameParsingContext = frameParsingContext;
		}

		protected override void AddToContext(MathContainer mathContainer)
		{
			// Requires a current frame, set by AbstractFrameRoute when its Frame start tag was
			// handled.
			_frameParsingContext.CurrentFrame.GraphicObjects.Add(mathContainer);
		}
	}
}
