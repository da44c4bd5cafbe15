/*
 * Reads a markup string into entities through a MarkupReader over an in-memory UTF-8 copy of the
 * string. One method collects each entity up to the first one of type None; the other returns only
 * the first entity, or null when there is none.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ParseStringToEntitiesService
    {
        public virtual List<Entity> ParseStreamToEntities(string contentStream)
        {
            List<Entity> entities = new List<Entity>();
            MarkupReader reader = InitializeParser(contentStream);

            Entity entity;
            do
            {
                // The None entity ends the loop and is not added, so an empty string gives an
                // empty list.
                entity = reader.ReadEntity();
                if (entity.EntityType != EntityType.None)
                {
                    entities.Add(entity);
                }
            }
            while (entity.EntityType != EntityType.None);

            return entities;
        }

        public virtual Entity GetFirstEntity(string contentStream)
        {
            MarkupReader reader = InitializeParser(contentStream);

            Entity nextEntity = reader.ReadEntity();
            if (nextEntity.EntityType != EntityType.None)
            {
                return nextEntity;
            }

            return null;
        }

        private static MarkupReader InitializeParser(string contentStream)
        {
            Stream stream = new MemoryStream();
            var encoding = System.Text.Encoding.UTF8;
            byte[] buffer = encoding.GetBytes(contentStream);
            stream.Write(buffer, 0, buffer.Length);
            // The position is set back to 0 after writing so the reader starts from the first byte
            // rather than the end.
            stream.Position = 0;

            MarkupReader reader = new MarkupReader(new StreamReader(stream, encoding), null);
            return reader;
        }
    }
}
