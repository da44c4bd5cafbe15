/*
 * Field content for simple fields: clearing and inserting are placed relative to the last end or
 * empty simple-field entity, and simple-field start tags can be stripped from the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    internal class SimpleFieldContent : FieldContent
    {
		/// <summary>
		/// Tag names that survive a clear, unless the entity is the border entity itself.
		/// </summary>
		private readonly IEnumerable<string> _exceptedTagsOnClear = new[]
        {
            "w:fldSimple",
            "customfieldtag"
        };
        
        public override void ClearBeforeDefaultEndOfField()
        {
			// Removes content that comes before the last end or empty simple-field entity;
			// HasToKeepTagOnClear below decides which tags stay.
			ClearContentBeforeLastEntityOfType(x => x.IsEndOrEmptyTagSimpleField());
        }

		public override void InsertBeforeDefaultEndOfField(Entity entity)
        {
			// Uses the last matching entity, so with nested or repeated simple fields the new
			// entity goes before the final end tag.
			var fieldEndEntity = Value.LastOrDefault(x => x.IsEndOrEmptyTagSimpleField());
            Value.InsertBefore(fieldEndEntity, entity);
        }

        public void RemoveSimpleFieldStartTagsFromValueContent()
        {
            Value.RemoveAll(x => x.IsStartOrEmptyTagSimpleField());
        }

        protected override bool HasToKeepTagOnClear(Entity entity, Entity borderEntity)
        {
            // The border entity is never kept, even when its name is in the excepted list.
            return entity != borderEntity && _exceptedTagsOnClear.Contains(entity.Name);
        }
    }
}
