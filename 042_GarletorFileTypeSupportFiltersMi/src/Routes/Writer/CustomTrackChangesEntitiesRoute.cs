/*
 * Writes or drops the wrapper entities whose names start with "w:customXml". Handle first asks
 * ReplaceTargetContentService whether the entity may be written, and returns without touching any
 * state if it may not. Otherwise it marks EntityWasAlreadyHandled in the shared DocxWriterContext,
 * which InitializeEntityWasAlreadyHandledRoute sets back to false. It then drops the tag when
 * ApplyTrackChangesBeforeOpening is on, or writes the entity's text through a writer taken from
 * the factory.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using System;
    using System.IO;
    using Core.Infrastructure.MarkupReader;
    using Core.Routes;
    using Context;
    using Services;
    internal class CustomTrackChangesEntitiesRoute : IRoute<Entity>
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly Func<TextWriter> _writerFactory;
        private readonly ReplaceTargetContentService _replaceTargetContentService;

        public CustomTrackChangesEntitiesRoute(DocxWriterContext docxWriterContext,
            ReplaceTargetContentService replaceTargetContentService, Func<TextWriter> writerFactory)
        {
            _docxWriterContext = docxWriterContext;
            _writerFactory = writerFactory;
            _replaceTargetContentService = replaceTargetContentService;
        }

        public bool CanHandle(Entity entity)
        {
            return IsCustomTrackChangesTag(entity);
        }

        public void Handle(Entity entity)
        {
            if (!_replaceTargetContentService.CanWriteEntity(entity))
            {
                return;
            }

            // The flag is set before the removal check, so a wrapper that is dropped still counts
            // as handled.
            _docxWriterContext.EntityWasAlreadyHandled = true;
            
            // If Apply track changes settings are enabled the custom XML tag wrapper should be removed
            if (IsRemovableCustomTrackChangesTag(entity))
            {
                return;
            }

            _writerFactory().Write(entity.ToString());
        }
        

        private bool IsCustomTrackChangesTag(Entity entity)
        {
            // The comparison is an ordinal, case-sensitive prefix test, so any name beginning with
            // this prefix matches, not only the exact element name.
            return entity.Name.StartsWith("w:customXml", StringComparison.Ordinal);
        }
        
        private bool IsRemovableCustomTrackChangesTag(Entity entity)
        {
            // Handle is only reached for entities that already passed CanHandle, so there the
            // setting alone decides whether the tag is dropped.
            return _docxWriterContext.CommonSettings.ApplyTrackChangesBeforeOpening && IsCustomTrackChangesTag(entity);
        }
    }
}
