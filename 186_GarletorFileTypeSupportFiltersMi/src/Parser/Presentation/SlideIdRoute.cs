/*
 * Builds the presentation's list of slide references from each sldId start tag inside
 * presentation/sldIdLst. The element's r:id selects a slide reference already known to
 * PowerPointParserContext. That reference is stamped with the element's id value and then passed
 * to PresentationContext.Record.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class SlideIdRoute : IRoute<MarkupReader.Entity>
  {
    private readonly EntityScopeContext _scopeContext;
    private readonly PowerPointParserContext _powerPointParserContext;
    private readonly PresentationContext _presentationContext;

    public SlideIdRoute(EntityScopeContext scopeContext, PowerPointParserContext powerPointParserContext, PresentationContext presentationContext)
    {
      _powerPointParserContext = powerPointParserContext;
      _scopeContext = scopeContext;
      _presentationContext = presentationContext;
    }

    public bool CanHandle(MarkupReader.Entity entity)
    {
      // A sldId element outside presentation/sldIdLst is ignored.
      // End tags are skipped as well, so that each slide is recorded only once.
      if (!entity.LocalNameIs("sldId") || !_scopeContext.IsInScope("presentation", "sldIdLst")
          || entity.IsEndTag())
      {
        return false;
      }

      return true;
    }

    public void Handle(MarkupReader.Entity entity)
    {
      // The id attribute carries the slide id, and r:id names the relationship to the slide part.
      // For example, id "256" with r:id "rId2" records the reference registered under rId2 with
      // SlideId "256".
      var slideId = entity.GetAttributeValue("id");
      var relId = entity.GetAttributeValue("r:id");

      // This relies on the parser context already holding a slide reference under the relationship
      // id read from this element.
      var slideReference = _powerPointParserContext.GetSlideReferenceByRelationId(relId);
      slideReference.SlideId = slideId;

      _presentationContext.Record(slideReference);
    }
  }
}
