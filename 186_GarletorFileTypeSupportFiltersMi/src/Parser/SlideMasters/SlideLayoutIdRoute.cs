/*
 * Records each slide layout reference in a master's layout list. On every opening sldLayoutId tag
 * it reads the r:id attribute and stores it in the shared SlideMasterContext, which numbers it by
 * position.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideLayoutIdRoute : IRoute<Entity>
	{
		private readonly SlideMasterContext _slideMasterContext;


		public SlideLayoutIdRoute(SlideMasterContext slideMasterContext)
		{
			_slideMasterContext = slideMasterContext;
		}


		public bool CanHandle(Entity entity)
		{
			// End tags are rejected so that a separate closing tag does not record the same layout
			// a second time.
			if (!entity.LocalNameIs("sldLayoutId") || entity.IsEndTag())
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			//gets the relation id that has been assigned to the slide layout
			string relationId = entity.GetAttributeValue("r:id");
			_slideMasterContext.RecordSlideLayoutRelationId(relationId);
		}
	}
}
