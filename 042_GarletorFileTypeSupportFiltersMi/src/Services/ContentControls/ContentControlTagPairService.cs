/*
 * Builds the start and end tags that wrap a content control and places them in the markup tree.
 * CreateContentControlTagPair takes the tag names and display text from the abstract tag service,
 * so that service must already describe the current control. It then asks the framework service
 * for the tag properties and the pair, and attaches the control's metadata.
 * AddContentControlTagPairToContainer reads that metadata back: a "Picture" type can swap the pair
 * for a converted form before it is inserted.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
	/// <summary>
	/// Service which handles the Content Control's tag pair
	/// </summary>
	internal class ContentControlTagPairService
	{
	    private readonly GarletorFrameworkService _garletorFrameworkService;
	    private readonly ContentControlAbstractTagService _contentControlAbstractTagService;
	    private readonly PictureContentControlService _pictureContentControlService;

        public ContentControlTagPairService(GarletorFrameworkService garletorFrameworkService, ContentControlAbstractTagService contentControlAbstractTagService, PictureContentControlService pictureContentControlService)
	    {
	        _garletorFrameworkService = garletorFrameworkService;
	        _contentControlAbstractTagService = contentControlAbstractTagService;
	        _pictureContentControlService = pictureContentControlService;
	    }

	    /// <summary>
	    /// Start and end tags get the same display text, and metadata is added only after the pair
	    /// exists, so the pair is returned with it in place.
	    /// </summary>
	    public virtual ITagPair CreateContentControlTagPair()
		{
		    var startTagName = StartTagName();
		    var startTag = _garletorFrameworkService.CreateStartTagProperties(startTagName);

			var endTagName = EndTagName();
		    var endTag = _garletorFrameworkService.CreateEndTagProperties(endTagName);

		    var displayText = _contentControlAbstractTagService.DisplayText;
			startTag.DisplayText = displayText;
			endTag.DisplayText = displayText;

		    var tagPair = _garletorFrameworkService.CreateTagPair(startTag, endTag);
			_contentControlAbstractTagService.AddMetadataToTag(tagPair);

			return tagPair;
		}

	    public virtual void AddContentControlTagPairToContainer(ITagPair contentControlTagPair, IAbstractMarkupDataContainer container)
		{
			// The container's existing items are moved into the pair first, so the pair wraps them
			// and is then added back to the same container.
			container.MoveAllItemsTo(contentControlTagPair);

			IAbstractMarkupData markupData = contentControlTagPair;

            // This relies on the "Type" metadata written by AddMetadataToTag during creation;
            // other values keep the original pair.
            var type = contentControlTagPair.TagProperties.GetMetaData("Type");
			if (type == "Picture")
			{
				var allPlaceholdersTagPair = _pictureContentControlService.ConvertPictureContentControlTagPair(contentControlTagPair);
				// A null result means no conversion was made, so the original pair, still holding
				// the moved items, is added instead.
				if (allPlaceholdersTagPair != null)
                {
                    markupData = allPlaceholdersTagPair;
				}
			}

			container.Add(markupData);
		}

		private string StartTagName()
		{
			// Start and end names come from the same "contentcontrol" base and differ only in the
			// entity type passed.
			return _contentControlAbstractTagService.ContentControlName(EntityType.StartTag, "contentcontrol");
		}

		private string EndTagName()
		{
			return _contentControlAbstractTagService.ContentControlName(EntityType.EndTag, "contentcontrol");
		}
	}
}
