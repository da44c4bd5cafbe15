/*
 * Turns the leaf entities inside a cross-reference into its content. String and character entities
 * are appended in the order they arrive, and a source-file entity sets whether the reference is
 * external.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
	internal class XRefContentRoute : FilterRoute<MifEntity>
	{
		//  Private fields ------------------------------------------------------

		private readonly CrossReferenceParserContext _parserContext;


		//  Constructors --------------------------------------------------------

		public XRefContentRoute(CrossReferenceParserContext parserContext)
		{
			_parserContext = parserContext;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// Every entity is accepted; names not listed in Handle fall through the switch and
			// have no effect.
			return true;
		}

		protected override void Handle(MifEntity message)
		{
			switch (message.Name)
			{
			case "String":
				_parserContext.CrossReference.Content.Add(new MifString(message.Value));
				break;
			case "Char":
				_parserContext.CrossReference.Content.Add(new MifChar(message.Value));
				break;
			case "XRefSrcFile":
				// A null or empty value gives false and any other value gives true; a later
				// XRefSrcFile overwrites an earlier one.
				_parserContext.CrossReference.IsExternalReference = !string.IsNullOrEmpty(message.Value);
				break;
			}
		}
	}
}
