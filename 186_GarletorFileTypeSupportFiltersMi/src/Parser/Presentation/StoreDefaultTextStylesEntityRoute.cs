/*
 * Stores the defaultTextStyle start tag in PresentationContext, through the same method the
 * catch-all entities route uses. This route declines end tags and entities with any other name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class StoreDefaultTextStylesEntityRoute : IRoute<MarkupReader.Entity>
  {
    private readonly PresentationContext _presentationContext;

    public StoreDefaultTextStylesEntityRoute(PresentationContext presentationContext)
    {
      _presentationContext = presentationContext;
    }

    public bool CanHandle(MarkupReader.Entity entity)
    {
      if (!entity.LocalNameIs("defaultTextStyle"))
      {
        return false;
      }

      return entity.IsStartTag();
    }

    public void Handle(MarkupReader.Entity entity)
    {
      _presentationContext.StoreDefaultTextStylesEntity(entity);
    }
  }
}
