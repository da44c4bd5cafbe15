/*
 * A FieldContent whose clear-before-end and insert-before-end operations do nothing, and which
 * never keeps a tag when clearing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    internal class NullableFieldContent : FieldContent
    {
		protected override bool HasToKeepTagOnClear(Entity entity, Entity borderEntity)
        {
            return false;
        }

        public override void ClearBeforeDefaultEndOfField()
        {
        }

        public override void InsertBeforeDefaultEndOfField(Entity entity)
        {
        }
    }
}
