/*
 * Tracks markup entities in a reference content context and splits them into batches at run
 * boundaries. Each entity first sets the current run style name if it is a w:rStyle element, then
 * goes through a before-hook, tracking and an after-hook. A w:r start tag, or the end-of-input
 * entity, flushes the tracked batch as content outside a run. A w:r or m:oMath end tag flushes it
 * as content inside a run. The tracked entities are cleared after every flush.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class ReferenceContentConsumer
    {
        private readonly ReferenceContentContext _referenceContentContext;
        private readonly StyleProcessingContext _styleProcessingContext;

        public ReferenceContentConsumer(ReferenceContentContext referenceContentContext, StyleProcessingContext styleProcessingContext)
        {
            _referenceContentContext = referenceContentContext;
            _styleProcessingContext = styleProcessingContext;
        }

        public virtual void Consume(Entity entity)
        {
            // The style is resolved before tracking, so the context already holds the new run
            // style name when this entity is tracked and later flushed.
            if (IsRunStyle(entity))
            {
                // The style value is taken from the w:val attribute and mapped to a style name
                // through the style processing context.
                string styleAttribute = entity.GetAttributeByName("w:val").Value;
                _referenceContentContext.RunStyleName = _styleProcessingContext.GetStyleName(styleAttribute);
            }

            // Order matters here. A w:r start tag flushes the earlier outside-run batch before the
            // tag itself is tracked, so the tag opens the new batch. An end tag is tracked before
            // the flush, so it closes its own batch.
            OnBeforeTrackEntity(entity);
            _referenceContentContext.Track(entity);
            OnAfterTrackEntity(entity);            
        }

        protected virtual void OnBeforeTrackEntity(Entity entity)
        {
            if (IsDocumentProcessingFinished(entity) || IsStartRun(entity))
            {
                _referenceContentContext.NotifyOutsideRunContentProcessed();
                _referenceContentContext.ClearTrackedEntities();
            }
        }

        protected virtual void OnAfterTrackEntity(Entity entity)
        {
            if (IsEndRun(entity) || IsEndOfficeMath(entity))
            {
                _referenceContentContext.NotifyInsideRunContentProcessed(); 
                _referenceContentContext.ClearTrackedEntities();
            }
        }

        private bool IsRunStyle(Entity entity)
        {
            return entity.Name == "w:rStyle";
        }

        private bool IsDocumentProcessingFinished(Entity entity)
        {
            // EntityType.None is treated as the end of input, which forces a final flush of any
            // trailing outside-run content.
            return entity.EntityType == EntityType.None;
        }

        private bool IsStartRun(Entity entity)
        {
            return entity.EntityType == EntityType.StartTag && entity.Name == "w:r";
        }

        private bool IsEndRun(Entity entity)
        {
            return entity.Name == "w:r" && entity.EntityType == EntityType.EndTag;
        }

        private bool IsEndOfficeMath(Entity entity)
        {
            return entity.Name == "m:oMath" && entity.EntityType == EntityType.EndTag;
        }
    }
}
