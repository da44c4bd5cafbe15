/*
 * For each sldMasterId start tag, resolves the element's r:id against the relationships of the
 * presentation part and records the resulting Relationship in PresentationContext. Unlike
 * SlideIdRoute, it does not check which parent elements are in scope.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class SlideMasterIdRoute : IRoute<MarkupReader.Entity>
  {
    private readonly PresentationContext _presentationContext;
    private readonly PowerPointParserContext _powerPointParserContext;
    private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

    public SlideMasterIdRoute( PresentationContext presentationContext, PowerPointParserContext powerPointParserContext, RelationshipsFileProcessor relationshipsFileProcessor)
    {
      _presentationContext = presentationContext;
      _powerPointParserContext = powerPointParserContext;
      _relationshipsFileProcessor = relationshipsFileProcessor;
    }

    public bool CanHandle(MarkupReader.Entity entity)
    {
      // End tags are declined so that each sldMasterId element is recorded once.
      if (!entity.LocalNameIs("sldMasterId") || entity.IsEndTag())
      {
        return false;
      }

      return true;
    }

    public void Handle(MarkupReader.Entity entity)
    {
      var relationshipId = entity.GetAttributeValue("r:id");
      // ExtractRelationshipsForFile is called once per sldMasterId element, using the presentation
      // path held by PowerPointParserContext. A presentation with three masters leads to three
      // calls.
      var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_powerPointParserContext.PresentationFilePath);

      var relationship = relationships.GetRelationship(relationshipId);
      _presentationContext.Record(relationship);
    }
  }
}
