/*
 * Serves as the slide-content location while a single slide is parsed. The slide comes from
 * PresentationContext, which the constructor prepares from the slide reference. Placeholder shapes
 * and default text styles are read from the slide layout that the current slide names, through
 * SlideTemplatesContext. Nothing is written into the templates from here: a slide only reads
 * layout formatting and stores its illustrations in its own content.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
	internal class InSlide : ISlideContentLocationState
	{
		private readonly SlideTemplatesContext _slideTemplatesContext;
		private readonly PresentationContext _presentationContext;

		public InSlide
		(
			ISourceLanguageProvider sourceLanguageProvider,
			SlideTemplatesContext slideTemplatesContext,
			PresentationContext presentationContext,
			SlideReference slideReference
		)
		{
			_slideTemplatesContext = slideTemplatesContext;
			_presentationContext = presentationContext;

			var bidi = LanguageCulture.IsBidiLanguage(sourceLanguageProvider.SourceLanguage);
			// This makes the slide CurrentSlide, which every other member reads. Constructing
			// another InSlide on the same PresentationContext therefore redirects this one too.
			_presentationContext.PrepareSlide(slideReference, bidi);
		}

		/// <summary>
		/// Slides do not record placeholder data. Placeholder lookups go to the layout instead.
		/// </summary>
		public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData) {}

		public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
		{
			// The current slide's layout id selects which layout's placeholders answer. For
			// example, two slides that share a layout get the same placeholder data for the same
			// type and index.
			var currentSlideLayoutId = _presentationContext.CurrentSlide.SlideLayoutId;
			return _slideTemplatesContext.GetSlideLayoutPlaceholderShapeData(currentSlideLayoutId, type, index);
		}

		public void SetDefaultTextStyles(TextListStyles textListStyles) {}

		public TextListStyles GetDefaultTextStyles()
		{
			// Default styles are taken from the current slide's layout in the same way, not stored
			// per slide.
			var currentSlideLayoutId = _presentationContext.CurrentSlide.SlideLayoutId;
			return _slideTemplatesContext.GetSlideLayoutDefaultTextStyles(currentSlideLayoutId);
		}

		public KeyValuePair<string, string> GetFileLocationMetadata()
		{
			return new KeyValuePair<string, string>("SlideRelativePath", this.GetCurrentSlideContentRelativeFilePath());
		}

		public void StoreInSlideContent(PowerPointIllustration illustration)
		{
			_presentationContext.CurrentSlide.Content.StoreIllustration(illustration);
		}

		public string GetCurrentSlideContentRelativeFilePath()
		{
			return _presentationContext.CurrentSlide.Reference.RelativeSlidePath;
		}

		public string GetCurrentSlideContentFilePath()
		{
			return _presentationContext.CurrentSlide.Reference.SlidePath;
		}

		public string GetCurrentSlideContentId()
		{
			// The relative slide path doubles as the id, matching
			// GetCurrentSlideContentRelativeFilePath.
			return _presentationContext.CurrentSlide.Reference.RelativeSlidePath;
		}
	}
}
