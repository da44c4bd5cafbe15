/*
 * Attaches each new math container to the graphic objects of the page in progress held in
 * PageCreationContext.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal class MathInPageRoute : AbstractMathRoute
	{
		private readonly PageCreationContext _pageCreationContext;

		public MathInPageRoute(MathParsingContext mathParsingContext, EntityScopeContext entityScopeContext, PageCreationContext pageCreationContext)
			:base (mathParsingContext, entityScopeContext)
		{
			_pageCreationContext = pageCreationContext;
		}

		protected override void AddToContext(MathContainer mathContainer)
		{
			// Requires a page in progress when the math start tag arrives.
			_pageCreationContext.PageInProgress.GraphicObjects.Add(mathContainer);
		}
	}
}
