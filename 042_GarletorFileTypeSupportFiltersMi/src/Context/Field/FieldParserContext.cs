using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    /// <summary>
    /// The fields being read, innermost last: a field opened inside another has that one as its
    /// parent. The list is shared by the simple and complex field contexts, so fields of both
    /// kinds nest in one another.
    /// </summary>
    internal abstract class FieldParserContext
    {
        private const string SimpleFieldInstructionAttribute = "w:instr";

        protected FieldParserContext(IList<IFieldContent> fields)
        {
            Fields = fields;
            FieldContextProperties = new FieldContextProperties();
        }

        public IList<IFieldContent> Fields { get; }

        public FieldContextProperties FieldContextProperties { get; }

        /// <summary>
        /// The field being read; null when none is.
        /// </summary>
        public IFieldContent CurrentField => Fields.LastOrDefault();

        /// <summary>
        /// The instruction text of the field being read; an empty one when none is.
        /// </summary>
        public InstructionTextFeatures CurrentInstructionTextFeatures => CurrentField?.InstructionTextFeatures ?? new InstructionTextFeatures();

        /// <summary>
        /// The relationships file of the part the field is in.
        /// </summary>
        public string CurrentFieldFileName { get; set; }

        /// <summary>
        /// The field's type (upper case) and its first argument, from its instruction text.
        /// </summary>
        public IDictionary<FieldNames, string> CurrentFieldNamesFromInstructionText
        {
            get
            {
                var tokens = CurrentInstructionText().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                return new Dictionary<FieldNames, string>
                {
                    { FieldNames.MainName, tokens.Length > 0 ? tokens[0].ToUpperInvariant() : string.Empty },
                    { FieldNames.AdditionalName, tokens.Length > 1 ? tokens[1].Trim('"') : string.Empty }
                };
            }
        }

        /// <summary>
        /// Makes the field just added to the list the current one, inside the one read before.
        /// </summary>
        public virtual void InitializeCurrentFieldContext()
        {
            if (Fields.Count > 1)
            {
                Fields[Fields.Count - 1].ParentContent = Fields[Fields.Count - 2];
            }

            FieldContextProperties.SetInitialFieldProperties();
        }

        /// <summary>
        /// The current field is read to its end; the one around it, if any, is current again.
        /// </summary>
        public virtual void RemoveCurrentFieldContext()
        {
            if (Fields.Count > 0)
            {
                Fields.RemoveAt(Fields.Count - 1);
            }

            if (Fields.Count == 0)
            {
                FieldContextProperties.IsInsideField = false;
            }
        }

        private string CurrentInstructionText()
        {
            var field = CurrentField;
            if (field == null)
            {
                return string.Empty;
            }

            var simpleFieldTag = field.Type.FirstOrDefault(entity => entity.HasAttribute(SimpleFieldInstructionAttribute));
            return simpleFieldTag != null
                ? simpleFieldTag.GetAttributeValueOrEmpty(SimpleFieldInstructionAttribute)
                : field.InstructionTextFeatures.InstructionText.ToString();
        }
    }
}
