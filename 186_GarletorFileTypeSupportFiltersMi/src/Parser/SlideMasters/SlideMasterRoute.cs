/*
 * Triggers slide template processing at the end of a slide master. Only the closing sldMaster tag
 * matches, and then ProcessSlideTemplates runs. Because the closing tag follows all child
 * elements, the nested routes have already handled the master's content by then.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideMasterRoute : IRoute<Entity>
	{
		private readonly SlideTemplatesProcessor _slideTemplatesProcessor;


		public SlideMasterRoute(SlideTemplatesProcessor slideTemplatesProcessor)
		{
			_slideTemplatesProcessor = slideTemplatesProcessor;
		}


		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("sldMaster") || !entity.IsEndTag())
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_slideTemplatesProcessor.ProcessSlideTemplates();
		}
	}
}
