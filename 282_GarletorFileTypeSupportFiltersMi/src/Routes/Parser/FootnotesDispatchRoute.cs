using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	/*
	* This is part of the route that parser the footnote.xml It points out the workflow to take when the tag 
	* 'w:footnotes' is found in the markup 
	*/
	internal class FootnotesDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly FootnotesDispatchConfiguration _configuration;

		public FootnotesDispatchRoute(DocxParserProcessingContext context, 
				ActiveDispatchRoutesService activeDispatch, 
				FootnotesDispatchConfiguration configuration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_configuration = configuration;
		}

		public void Handle(Entity footnotes)
		{
			if (footnotes.Name != "w:footnotes")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(footnotes.EntityType, _configuration);
		}
	}
}
