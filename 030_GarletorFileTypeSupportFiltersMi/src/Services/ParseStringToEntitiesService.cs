/*
 * Parses a markup string into entities, either as a full list or just the first one. The string's
 * UTF-8 bytes are wrapped in a stream that a MarkupReader reads one entity at a time. An entity of
 * type None marks the end of the input.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Reads markup held in a string into entities.
    /// </summary>
    internal class ParseStringToEntitiesService
    {
        public virtual List<Entity> ParseStreamToEntities(string content)
        {
            var entities = new List<Entity>();
            var reader = CreateReader(content);

            // Reading stops at the first None entity, and that entity is never added to the list.
            for (var entity = reader.ReadEntity(); entity.EntityType != EntityType.None; entity = reader.ReadEntity())
            {
                entities.Add(entity);
            }

            return entities;
        }

        /// <summary>
        /// The first entity of the markup, or null when it is empty.
        /// </summary>
        public virtual Entity GetFirstEntity(string content)
        {
            var entity = CreateReader(content).ReadEntity();
            return entity.EntityType == EntityType.None ? null : entity;
        }

        private static MarkupReader CreateReader(string content)
        {
            // A null string is read as empty, so both public methods return no entities instead of
            // failing.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(content ?? string.Empty));
            return new MarkupReader(new StreamReader(stream, Encoding.UTF8));
        }
    }
}
