/*
 * Serves as the slide-content location while a slide master part is parsed. The constructor
 * registers the master's path and id with SlideMasterContext. Every later call reads
 * CurrentSlideMasterId from that context to pick the master's entry in SlideTemplatesContext,
 * where placeholder shapes, default text styles and the template content are kept. Because the id
 * is read on each call, preparing another slide master on the same context moves this instance's
 * reads and writes to the new master.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
	internal class InSlideMaster : ISlideContentLocationState
	{
		private readonly SlideTemplatesContext _slideTemplatesContext;
		private readonly SlideMasterContext _slideMasterContext;

		public InSlideMaster
		(
			SlideTemplatesContext slideTemplatesContext,
			SlideMasterContext slideMasterContext,
			string currentSlideMasterFilePath,
			string currentSlideMasterId
		)
		{
			_slideTemplatesContext = slideTemplatesContext;
			_slideMasterContext = slideMasterContext;

			// This has to run before any other member, because they all depend on the current id
			// set here.
			_slideMasterContext.PrepareNewSlideMaster(currentSlideMasterFilePath, currentSlideMasterId);
		}

		public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
		{
			// Stored under the current master id, which is the same key GetPlaceholderShapeData
			// reads from.
			_slideTemplatesContext.AddSlideMasterPlaceholderShapeData
			(
				_slideMasterContext.CurrentSlideMasterId,
				placeholderShapeData
			);
		}

		public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
		{
			return _slideTemplatesContext.GetSlideMasterPlaceholderShapeData
			(
				_slideMasterContext.CurrentSlideMasterId,
				type,
				index
			);
		}

		public void SetDefaultTextStyles(TextListStyles textListStyles)
		{
			_slideTemplatesContext.SetDefaultTextStyles(textListStyles, _slideMasterContext.CurrentSlideMasterId);
		}

		public TextListStyles GetDefaultTextStyles()
		{
			return _slideTemplatesContext.GetSlideMasterDefaultTextStyles(_slideMasterContext.CurrentSlideMasterId);
		}

		public KeyValuePair<string, string> GetFileLocationMetadata()
		{
			return new KeyValuePair<string, string>("SlideMasterRelativePath", this.GetCurrentSlideContentRelativeFilePath());
		}

		public void StoreInSlideContent(PowerPointIllustration illustration)
		{
			var slideMasterId = _slideMasterContext.CurrentSlideMasterId;
			// Illustrations go into the template kept by SlideTemplatesContext, not into
			// SlideMasterContext.
			var template = _slideTemplatesContext.GetSlideMasterTemplate(slideMasterId);

			template.Content.StoreIllustration(illustration);
		}

		public string GetCurrentSlideContentRelativeFilePath()
		{
			var slideMasterId = _slideMasterContext.CurrentSlideMasterId;
			var template = _slideTemplatesContext.GetSlideMasterTemplate(slideMasterId);

			// The relative path comes from the template's relationship. The full path comes from
			// the value given to the constructor, so the two are taken from different sources.
			return template.TemplateFileRelationship.Target;
		}

		public string GetCurrentSlideContentFilePath()
		{
			return _slideMasterContext.CurrentSlideMasterFilePath;
		}

		public string GetCurrentSlideContentId()
		{
			// Unlike the other locations, which return their relative path here, this id is the
			// master id itself.
			return _slideMasterContext.CurrentSlideMasterId;
		}
	}
}
