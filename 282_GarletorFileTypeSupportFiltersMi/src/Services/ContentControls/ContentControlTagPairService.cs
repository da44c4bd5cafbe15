/*
 * Builds the tag pair that stands for a content control and places it into a markup container.
 * Creation asks the abstract tag service for the start and end tag names and the display text,
 * makes both tags through the framework service, and attaches metadata to the pair. Adding moves
 * the container's items inside the pair and then appends the pair, or, for a picture control, the
 * converted result when conversion returns one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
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

		public virtual ITagPair CreateContentControlTagPair()
		{
			var startTagName = StartTagName();
			var startTag = _garletorFrameworkService.CreateStartTag(startTagName);
			var endTagName = EndTagName();
			var endTag = _garletorFrameworkService.CreateEndTag(endTagName);
			var displayText = _contentControlAbstractTagService.DisplayText();
			startTag.DisplayText = displayText;
			// Both tags share one display text, so the start and end show the same label.
			endTag.DisplayText = displayText;
			var tagPair = _garletorFrameworkService.CreateTagPair(startTag, endTag);
			// Metadata is added after the pair exists, since the Type value read when adding comes
			// from these tag properties.
			_contentControlAbstractTagService.AddMetadataToTag(tagPair);
			return tagPair;
		}

		public virtual void AddContentControlTagPairToContainer(ITagPair contentControlTagPair, IAbstractMarkupDataContainer container)
		{
			// Items are moved before the pair is added, so the pair ends up wrapping what the
			// container held.
			container.MoveAllItemsTo(contentControlTagPair);
			IAbstractMarkupData addAbstractMarkupData = contentControlTagPair;
			var contentControlType = contentControlTagPair.TagProperties.GetMetaData("Type");
			if (contentControlType == "Picture")
			{
				var convertedContentControlTagPair = _pictureContentControlService.ConvertPictureContentControlTagPair(contentControlTagPair);
				// A null conversion falls back to the unconverted tag pair.
				if (convertedContentControlTagPair != null)
				{
					addAbstractMarkupData = convertedContentControlTagPair;
				}
			}
			container.Add(addAbstractMarkupData);
		}

		private string StartTagName()
		{
			return _contentControlAbstractTagService.ContentControlName(EntityType.StartTag);
		}

		private string EndTagName()
		{
			return _contentControlAbstractTagService.ContentControlName(EntityType.EndTag);
		}
	}
}
