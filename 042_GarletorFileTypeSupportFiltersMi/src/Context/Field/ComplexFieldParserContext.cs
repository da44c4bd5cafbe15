/*
 * Extends the base field parser context with state for complex fields. Each initialization appends
 * a new complex field content before the base setup runs. The queues, paragraph-end entity and
 * flags hold entities gathered while a field is being collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    internal class ComplexFieldParserContext : FieldParserContext
    {
        public ComplexFieldParserContext(IList<IFieldContent> fields) : base(fields)
        {
        }

        public override void InitializeCurrentFieldContext()
        {
            Fields.Add(new ComplexFieldContent());

            base.InitializeCurrentFieldContext();
        }

        /// <summary>
        /// If the base current field is not a ComplexFieldContent, or is null, a fresh instance
        /// that is not stored anywhere is returned, so changes made through it are lost.
        /// </summary>
        public new ComplexFieldContent CurrentField => base.CurrentField as ComplexFieldContent ?? new ComplexFieldContent();

        public void RemoveNextFieldBeginRun()
        {
            // Removal happens only while at least one inner field is counted; for the outermost
            // field the current field's content is left intact.
            if (FieldContextProperties.NumberOfInnerFields <= 0)
            {
                return;
            }

            CurrentField.RemoveContentStartingFromLastRun();
        }

        public bool IsFieldWithIgnoredContent()
        {
            // Checks every collected field, not only the current one, and compares field names
            // case-insensitively against the non-extractable set.
            return Fields.Any(f => FieldConstants.FieldsWithNonExtractableContent.Contains(f.InstructionTextFeatures.FieldName,
                StringComparer.OrdinalIgnoreCase));
        }

        public Queue<Entity> CollectedTagsForIntersection { get; set; }

        public Queue<Entity> CollectedDeletedRevisions { get; set; }

        public Queue<Entity> CollectedInsertedRevisions { get; set; }


        public Entity ParagraphEnd { get; set; }

        public bool IsFieldCollectionInProgress { get; set; }

        public int PreventCopySourceToTargetPosition { get; set; }
    }
}
