/*
 * Nests revision markers inside the equation content being built. Nothing is done when track
 * changes are applied before opening. A start tag creates a marker through the supplied factory,
 * appends it to the current container and makes it the new current container, so later content
 * lands inside it. An end tag is handed to the supplied exit action.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation
{
    internal class MathRunRevisionMarkersConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly EquationContext _equationContext;

        public MathRunRevisionMarkersConsumer(EquationContext equationContext, DocxParserContext docxParserContext)
        {
            _equationContext = equationContext;
            _docxParserContext = docxParserContext;
        }

        public void Consume(Entity entity, Func<Entity, IRevisionMarker> createRevisionMarker, Action exitRevisionMarker)
        {
            if (_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening)
            {
                return;
            }

            if (entity.IsStartTag())
            {
                // The factory and the exit action come from the caller, so this consumer does not
                // decide how markers are built or left.
                var revisionMarker = createRevisionMarker(entity);
                _equationContext.CurrentContainer.Add(revisionMarker);
                // The marker is added to the outer container before it replaces it. Doing it the
                // other way round would add the marker to itself.
                _equationContext.CurrentContainer = revisionMarker;
            }

            if (entity.IsEndTag())
            {
                exitRevisionMarker();
            }
        }
    }
}
