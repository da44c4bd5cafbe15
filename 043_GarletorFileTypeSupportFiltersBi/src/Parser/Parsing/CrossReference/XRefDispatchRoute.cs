/*
 * Drives the parsing of one cross-reference inside a paragraph line. The XRef start tag creates a
 * CrossReference and records its start location. It stores the object in the shared
 * CrossReferenceParserContext and appends it to the paragraph line being built, so the content,
 * font and element routes registered here can fill it. The XRefEnd leaf tag closes it: its
 * location becomes the end location, and a collection end is reported to the active-routes
 * provider in place of a real end tag.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
	internal class XRefDispatchRoute : DispatchRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly ParaLineCreationContext _paraLineContext;

		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfiguration;
		private readonly IComponentContext _diContainer;
		private readonly CrossReferenceParserContext _parserContext;


		//  Constructors --------------------------------------------------------

		public XRefDispatchRoute(ActiveRoutesConfigurationProvider activeRoutesConfiguration, IComponentContext diContainer, CrossReferenceParserContext parserContext, ParaLineCreationContext paraLineContext)
			: base(diContainer)
		{
			_activeRoutesConfiguration = activeRoutesConfiguration;
			_diContainer = diContainer;
			_parserContext = parserContext;
			_paraLineContext = paraLineContext;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// Only the XRef start tag and the XRefEnd leaf are claimed; the XRef collection's own
			// end tag is not matched by this route.
			return (message.Name == "XRef" && message.Type == EntityType.CollectionStartTag) ||
			       (message.Name == "XRefEnd" && message.Type == EntityType.LeafTag);
		}

		protected override void Handle(MifEntity message)
		{
			if (message.Type == EntityType.CollectionStartTag)
			{
				//  Create new CrossReference object
				_parserContext.CrossReference = new MifObjectModel.LineContents.CrossReference { StartLocation = message.Location };

				//  Add it to the collection of LineContents
				_paraLineContext.ParaLineInProgress.Contents.Add(_parserContext.CrossReference);

				_activeRoutesConfiguration.Process(message.Type, this);
			}

			//  The XRefEnd tag is the signal to close the Xref
			if (message.Name == "XRefEnd")
			{
				_parserContext.CrossReference.EndLocation = message.Location;
				// XRefEnd is a leaf tag, so CollectionEndTag is passed explicitly to pair with the
				// start tag processed above.
				_activeRoutesConfiguration.Process(EntityType.CollectionEndTag, this);
			}
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<XRefNameRoute>());
			this.AddRoute(_diContainer.Resolve<ElementInXrefDispatchRoute>());
			this.AddRoute(_diContainer.Resolve<XRefContentRoute>());
			this.AddRoute(_diContainer.Resolve<FontInXrefRoute>());
			this.AddRoute(_diContainer.Resolve<FontAndPgfFontDispatchRoute>());
		}
	}
}
