/*
 * Simple-field counterpart of the complex field parser context. Initialization appends a
 * SimpleFieldContent before the base setup runs, and start tags are stripped from the current
 * field's value only while inner fields are counted.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    internal class SimpleFieldParserContext : FieldParserContext
    {
        public SimpleFieldParserContext(IList<IFieldContent> fields) : base(fields)
        {
        }

        public override void InitializeCurrentFieldContext()
        {
            Fields.Add(new SimpleFieldContent());

            base.InitializeCurrentFieldContext();
        }

        /// <summary>
        /// A fresh instance that is not stored anywhere is returned when the base current field is
        /// not a SimpleFieldContent, so edits made through it are lost.
        /// </summary>
        public new SimpleFieldContent CurrentField => base.CurrentField as SimpleFieldContent ?? new SimpleFieldContent();

        public void RemoveNextFieldBeginTag()
        {
            if (FieldContextProperties.NumberOfInnerFields <= 0)
            {
                return;
            }

            CurrentField.RemoveSimpleFieldStartTagsFromValueContent();
        }
    }
}
