/*
 * Decides during writing whether the writer should pause at an entity. The pause point is a
 * structure tag position read from metadata on the first context of the current paragraph unit, or
 * else of the structure paragraph unit. ShouldPause returns true once the entity's position
 * reaches that point, and false when no position can be found. An "EndsAt" value is turned into a
 * start position by subtracting the length of the entity's tag text, measured with attributes of
 * type NewAdded left out. For example, EndsAt 120 and tag text "<p>" give 117: an entity at 117
 * pauses, and one at 116 does not.
 */
using System;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Extensions;
// ReSharper disable InconsistentNaming

namespace Garletor.FileTypeSupport.Filters.Html.Services
{
    class PauseWriterService
    {
        private readonly WriterProcessingContext _writerContext;
        private readonly AttributeService _directionAttributeService;

        public PauseWriterService(WriterProcessingContext writerContext, AttributeService directionAttributeService)
        {
            _writerContext = writerContext;
            _directionAttributeService = directionAttributeService;
        }

        public bool ShouldPause(Entity entity)
        {
            var structureTagPosition = StructureTagPosition(entity);

            if (structureTagPosition != null)
            {
                return entity.Position >= structureTagPosition;
            }

            return false;
        }

        private int? StructureTagPosition(Entity entity)
        {
            // Computed up front, though only the "EndsAt" branches use it.
            var entityWithoutAttributes = _directionAttributeService.GetEntityWithoutAttributesOfKnownType(entity, AttributeType.NewAdded);
            if (_writerContext.ParagraphUnit != null)
            {
                // Uses only the first context, and expects at least one to exist.
                var structureContext = _writerContext.ParagraphUnit.Properties.Contexts.Contexts[0];
                if (structureContext.MetaDataContainsKey("EndsAt"))
                {
                    return Convert.ToInt32(structureContext.GetMetaData("EndsAt")) -
                           entityWithoutAttributes.ToTagContent().Length;
                }
            }
            // Reached when there is no paragraph unit or its context lacks "EndsAt". Here a stored
            // "Position" wins over "EndsAt".
            if (_writerContext.StructureParagraphUnit != null)
            {
                var structureContext = _writerContext.StructureParagraphUnit.Properties.Contexts.Contexts[0];
                if (structureContext.MetaDataContainsKey("Position"))
                {
                    return Convert.ToInt32(structureContext.GetMetaData("Position"));
                }
                else if (structureContext.MetaDataContainsKey("EndsAt"))
                {
                    return Convert.ToInt32(structureContext.GetMetaData("EndsAt")) -
                           entityWithoutAttributes.ToTagContent().Length;
                }
            }
            return null;
        }

    }
}
