/*
 * Opens and closes a drawing illustration for each handout master sp or cxnSp element. An sp opens
 * an illustration with a text box and a cxnSp opens one without. Both are typed as shapes on the
 * start tag, and on the end tag the closed illustration gets a new IllustrationPosition when it
 * has none.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
    internal class HandoutMasterShapeRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public HandoutMasterShapeRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("sp") || entity.LocalNameIs("cxnSp");
        }

        public void Handle(Entity entity)
        {
            if (entity.LocalNameIs("sp"))
            {
                HandleShapeEntity(entity, _drawingContext.OpenIllustrationWithTextBox);
            }
            else if (entity.LocalNameIs("cxnSp"))
            {
                HandleShapeEntity(entity, _drawingContext.OpenIllustrationWithoutTextBox);
            }
        }

        /// <summary>
        /// Takes the open call as a delegate so both element kinds share the same start and end
        /// handling. Entities that are neither start nor end tags do nothing.
        /// </summary>
        private void HandleShapeEntity(Entity entity, Action openIllustration)
        {
            if (entity.IsStartTag())
            {
                openIllustration();
                _drawingContext.SetType(IllustrationType.Shape);
            }
            else if (entity.IsEndTag())
            {
                var illustration = _drawingContext.CloseIllustration();

                SetIllustrationPosition(illustration);
            }
        }

        private void SetIllustrationPosition(Illustration illustration)
        {
            // Only a missing position is replaced; an existing one is kept.
            if (illustration.Position == null)
            {
                illustration.Position = new IllustrationPosition();
            }
        }
    }
}
