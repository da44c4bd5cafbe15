/*
 * Forwards every entity it receives to PresentationContext.StoreDefaultTextStylesEntity without
 * filtering, since CanHandle returns true for all input. It sits last in the default-text-styles
 * route list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class StoreDefaultTextStylesEntitiesRoute : IRoute<MarkupReader.Entity>
  {
    private readonly PresentationContext _presentationContext;

    public StoreDefaultTextStylesEntitiesRoute(PresentationContext presentationContext)
    {
      _presentationContext = presentationContext;
    }

    public bool CanHandle(MarkupReader.Entity entity)
    {
      return true;
    }

    public void Handle(MarkupReader.Entity entity)
    {
      _presentationContext.StoreDefaultTextStylesEntity(entity);
    }
  }
}
