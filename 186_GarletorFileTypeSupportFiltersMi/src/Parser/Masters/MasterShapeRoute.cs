/*
 * Opens and closes an illustration in the shared DrawingContext for each shape (sp) or connector
 * shape (cxnSp) element. A start tag opens the illustration, with a text box for sp and without
 * one for cxnSp, and marks it as a Shape. The end tag closes it, gives it an empty position if
 * none was set, and hands any placeholder data to SlideContentLocator.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MasterShapeRoute : IRoute<Entity>
	{
		private readonly DrawingContext _drawingContext;
		private readonly SlideContentLocator _slideContentLocator;

		public MasterShapeRoute(DrawingContext drawingContext, SlideContentLocator slideContentLocator)
		{
			_drawingContext = drawingContext;
			_slideContentLocator = slideContentLocator;
		}

		public bool CanHandle(Entity entity)
		{
			// Matches on local name only, for every entity type; HandleShapeEntity then ignores
			// entities that are neither start nor end tags.
			return entity.LocalNameIs("sp") || entity.LocalNameIs("cxnSp");
		}

		public void Handle(Entity entity)
		{
			if (entity.LocalNameIs("sp"))
			{
				HandleShapeEntity(entity, _drawingContext.OpenIllustrationWithTextBox);
				return;
			}

			// Checked separately rather than in an else branch, so an entity with any other name
			// that reaches Handle does nothing.
			if (entity.LocalNameIs("cxnSp"))
			{
				HandleShapeEntity(entity, _drawingContext.OpenIllustrationWithoutTextBox);
			}
		}

		private void HandleShapeEntity(Entity entity, Action openIllustration)
		{
			if (entity.IsStartTag())
			{
				openIllustration();
				_drawingContext.SetType(IllustrationType.Shape);
				return;
			}

			if (entity.IsEndTag())
			{
				var illustration = _drawingContext.CloseIllustration();

				if (illustration.Position == null)
				{
					//The <a:xfrm> node was not found, so create an empty IllustrationPosition
					illustration.Position = new IllustrationPosition();
				}

				StoreDataForPlaceholderShape(illustration);

				return;
			}
		}

		private void StoreDataForPlaceholderShape(PowerPointIllustration illustration)
		{
			// A null result is skipped, so the locator only ever receives non-null placeholder
			// data.
			var placeholderShape = illustration.ExtractPlaceholderShapeData();

			if (placeholderShape != null)
			{
				_slideContentLocator.StorePlaceholderShapeData(placeholderShape);
			}
		}
	}
}
