/*
 * Shared helpers and a no-op variant for SDT track-changes handling. The base class tells whether
 * a revision scope is open and builds the closing custom-XML range tag for an opening one.
 * EmptyTrackChangesService overrides each handler with an empty body, so the parser can call it
 * unconditionally.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges
{
    internal class ContentControlTrackChangesService
    {
	    private const string Id = "w:id";
	    
	    protected bool IsOutsideRevisionScope(Entity revistionStartTag)
	    {
		    return revistionStartTag == null;
	    }
	    
	    protected string CreateRevisionEndTagFrom(Entity revisionStartTag)
	    {
		    // For a start tag with w:id="7" named w:customXmlInsRangeStart, the result is
		    // <w:customXmlInsRangeEnd w:id="7"/>; any other name produces a w:customXmlDelRangeEnd
		    // with the same id.
		    var revisionId = revisionStartTag.GetAttributeValue(Id);
		    if (revisionStartTag.Name == "w:customXmlInsRangeStart")
		    {
			    return  string.Format("<{0} w:id=\"{1}\"/>", "w:customXmlInsRangeEnd", revisionId);
		    }
		    return  string.Format("<{0} w:id=\"{1}\"/>", "w:customXmlDelRangeEnd", revisionId);
	    }
    }
    
    internal class EmptyTrackChangesService : SdtTrackChangesService
    {
	    public EmptyTrackChangesService(Context.ContentControls.ContentControlParserContext contentControlContext, Context.DocxParserContext docxParserContext, Core.Context.CustomRevisionMarkerScopeContext revisionMarkerScope, StructureDocumentTagTypeService sdtTagTypeService) : base(contentControlContext, docxParserContext, revisionMarkerScope, sdtTagTypeService)
	    {
	    }

	    public override void ConsumeRevisionStartTag()
	    {
		    //do nothing
	    }

	    public override void AnticipateRevisionEndTag()
	    {
		    //do nothing
	    }

	    public override void SetCollectedRevisionTagsAsMetadata()
	    {
		    //do nothing
	    }

	    public override void ClearCurrentRevisionMarker()
	    {
		    //do nothing
	    }
    }    
}
