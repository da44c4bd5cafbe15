/*
 * Buffers the entities of one stored inline string in a list that PrepareNewStoredInlineString
 * replaces.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class InlineStringsContext
    {
        private List<Entity> _inlineStringEntities;

        public void PrepareNewStoredInlineString()
        {
            _inlineStringEntities =  new List<Entity>();
        }

        public void StoreEntity(Entity entity)
        {
            // The list is null until PrepareNewStoredInlineString has run, so that call must come
            // first.
            _inlineStringEntities.Add(entity);
        }

        public IEnumerable<Entity> GetStoredEntities()
        {
            // Returns the live list, not a copy.
            return _inlineStringEntities;
        }
    }
}
