/*
 * Signals the base reference content consumer at math run boundaries. Before an entity is tracked,
 * a start signal is sent for an m:r start tag or when document processing is finished. After
 * tracking, an end signal is sent for an m:r end tag only.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation
{
    internal class OfficeMathReferenceContentConsumer : ReferenceContentConsumer
    {
        public OfficeMathReferenceContentConsumer(ReferenceContentContext referenceContentContext, StyleContext styleContext)
            : base(referenceContentContext, styleContext)
        { }

        protected override void OnBeforeTrackEntity(Entity entity)
        {
            // Finishing the document also sends a start signal, even when no math run tag is
            // present.
            if (IsDocumentProcessingFinished(entity) || IsStartMathRun(entity))
            {
                NotifyOnStartTag();
            }
        }

        private bool IsStartMathRun(Entity entity)
        {
            // The name is matched exactly, so an element with any prefix other than m: is not
            // treated as a math run.
            return entity.EntityType == EntityType.StartTag && entity.Name == "m:r";
        }

        protected override void OnAfterTrackEntity(Entity entity)
        {
            if (!IsEndMathRun(entity))
            {
                return;
            }
            NotifyOnEndTag();
        }

        private bool IsEndMathRun(Entity entity)
        {
            return entity.EntityType == EntityType.EndTag && entity.Name == "m:r";
        }
    }
}
