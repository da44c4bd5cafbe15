/*
 * Passes each paragraph unit for a selected item to three writer contexts: the list content
 * control context, the illustration context and the content control context. Then, if the unit is
 * an inline content control, it strips the metadata the block handling relies on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes
{
    internal class RegisterParagraphUnitForSelectedItemRoute
    {
	    private readonly ContentControlWriterContext _contentControlWriterContext;
	    private readonly IllustrationWriterContext _illustrationWriterContext;
	    private readonly ListContentControlWriterContext _listContentControlWriterContext;

	    public RegisterParagraphUnitForSelectedItemRoute(
		    ListContentControlWriterContext listContentControlWriterContext, ContentControlWriterContext contentControlWriterContext, IllustrationWriterContext illustrationWriterContext)
	    {
		    _listContentControlWriterContext = listContentControlWriterContext;
		    _contentControlWriterContext = contentControlWriterContext;
		    _illustrationWriterContext = illustrationWriterContext;
	    }

	    public void Handle(IParagraphUnit paragraphUnit)
	    {
		    // The list context takes the unit through its public ParagraphUnits collection, while
		    // the other two contexts use AddParagraphUnit. All three calls run while the unit
		    // still carries its metadata.
		    _listContentControlWriterContext.ParagraphUnits.Add(paragraphUnit);
		    _illustrationWriterContext.AddParagraphUnit(paragraphUnit);
		    _contentControlWriterContext.AddParagraphUnit(paragraphUnit);
		    // A unit counts as inline when its default context holds the
		    // "PlaceholderIdAssociatedToContentParagraph" key. Only then is the
		    // "SelectedListItemAndContentControlContentMetadata" key removed. Other units keep
		    // both keys.
		    if (IsInlineContentControl(paragraphUnit))
		    {
			    RemoveMetaUsedForBlock(paragraphUnit);
		    }
	    }

	    private void RemoveMetaUsedForBlock(IParagraphUnit paragraphUnit)
	    {
		    paragraphUnit.RemoveDefaultContextMetadata("SelectedListItemAndContentControlContentMetadata");
	    }

	    private bool IsInlineContentControl(IParagraphUnit paragraphUnit)
	    {
		    return paragraphUnit.DefaultContextContainsMetadata("PlaceholderIdAssociatedToContentParagraph");
	    }
	}
}
