/*
 * Routes font entities found inside a cross-reference into that cross-reference. The shared
 * font-route base is reused, and only the last step is changed: the finished font is added to the
 * current cross-reference's content list.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
	internal class FontInXrefRoute : AbstractFontRoute
	{
		//  Private fields ------------------------------------------------------

		private readonly CrossReferenceParserContext _parserContext;


		//  Constructors --------------------------------------------------------

		public FontInXrefRoute(IComponentContext diContainer, CrossReferenceParserContext parserContext) : base(diContainer)
		{
			_parserContext = parserContext;
		}


		//  Methods -------------------------------------------------------------

		protected override void AddToParent(MifObjectModel.Font.Font font)
		{
			// The cross-reference must already have been set on the context by the XRef start tag;
			// if it is null, this access throws.
			_parserContext.CrossReference.Content.Add(font);
		}
	}
}
