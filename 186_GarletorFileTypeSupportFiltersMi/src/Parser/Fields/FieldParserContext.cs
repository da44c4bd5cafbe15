/*
 * Holds the state of the field being parsed: the current Field and the raw entities collected for
 * it. GetFieldEntities joins the entities' tag content with CollectTagContent.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    internal class FieldParserContext
    {
        private readonly List<Entity> _fieldEntities;

        /// <summary>
        /// FieldRoute sets this on the field's start tag and FieldTextRoute gives it its Value.
        /// ClearFieldEntities leaves it in place.
        /// </summary>
        public Field CurrentField { get; set; }

        public FieldParserContext()
        {
            _fieldEntities = new List<Entity>();
        }

        public void AddFieldEntity(Entity entity)
        {
            _fieldEntities.Add(entity);
        }

        public string GetFieldEntities()
        {
            return _fieldEntities.CollectTagContent();
        }

        public void ClearFieldEntities()
        {
            _fieldEntities.Clear();
        }
    }
}
