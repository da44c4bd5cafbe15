/*
 * Turns each drawing paragraph into one output paragraph unit. A start tag resets the shared
 * drawing text context and the run formatting merger, so the paragraph begins with a fresh
 * container and no carried-over formatting. Other routes fill that container between the tags. The
 * end tag records the end position and, if anything was collected, outputs the unit and then
 * processes hyperlinks over the text body. Start must come before end, since the end handler reads
 * the container created at the start.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
	internal class DrawingParagraphRoute : IRoute<Entity>
	{
		private readonly DrawingTextContext _drawingTextContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly DrawingRunPropertiesTagPairMerger _drawingRunPropertiesTagPairMerger;
		private readonly TextBoxParagraphUnitOutputService _paragraphUnitOutputService;
		private readonly SlideContentLocator _slideContentLocator;
		private readonly IllustrationWithTextBoxProcessor _illustrationWithTextBoxProcessor;

		public DrawingParagraphRoute(DrawingTextContext drawingTextContext, GarletorFrameworkService garletorFrameworkService,
			DrawingRunPropertiesTagPairMerger drawingRunPropertiesTagPairMerger, TextBoxParagraphUnitOutputService paragraphUnitOutputService,
			SlideContentLocator slideContentLocator, IllustrationWithTextBoxProcessor illustrationWithTextBoxProcessor)
		{
			_drawingTextContext = drawingTextContext;
			_garletorFrameworkService = garletorFrameworkService;
			_drawingRunPropertiesTagPairMerger = drawingRunPropertiesTagPairMerger;
			_paragraphUnitOutputService = paragraphUnitOutputService;
			_slideContentLocator = slideContentLocator;
			_illustrationWithTextBoxProcessor = illustrationWithTextBoxProcessor;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the local name is matched, so "p" under any prefix qualifies.
			if (!entity.LocalNameIs("p")) return false;

			// Paragraphs inside a non-translatable master view are not handled by this route.
			if (_slideContentLocator.IsInsideNonTranslatableMasterView) return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				HandleParagraphStart(entity);
				return;
			}
			
			// Entities that are neither start nor end tags are ignored.
			if (entity.IsEndTag())
			{
				HandleParagraphEnd(entity);
			}
		}

		private void HandleParagraphStart(Entity entity)
		{
			var baseContainer = _garletorFrameworkService.CreateContainer();
			_drawingTextContext.PrepareNewDrawingText(baseContainer);
			_drawingTextContext.ParagraphStartPosition = entity.Position;
			_drawingTextContext.AddNewParagraphProperties();
			// These two resets keep formatting state left from the previous paragraph out of this
			// one.
			_drawingTextContext.PreviousFormattingTagPair = null;
			_drawingRunPropertiesTagPairMerger.ClearFormattingProperties();
		}

		private void HandleParagraphEnd(Entity entity)
		{
			_drawingTextContext.ParagraphEndPosition = entity.Position;
			var baseContainer = _drawingTextContext.GetBaseContainer();
			// Example: a paragraph with no collected content leaves the container empty, so no
			// unit is output and hyperlink processing is skipped as well.
			if (baseContainer.Any())
			{
				_paragraphUnitOutputService.OutputDrawingTextParagraphUnit(baseContainer);
				
				_illustrationWithTextBoxProcessor.ProcessHyperlinksOverTextBody();
			}
		}
	}
}
