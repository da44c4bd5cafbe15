/*
 * Field content held as entity lists, with a type section and a value section, flags about the
 * instruction text, and an optional parent for nesting.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    internal interface IFieldContent
    {
        IList<Entity> Type { get; }

        IList<Entity> Value { get; }

        InstructionTextFeatures InstructionTextFeatures { get; set; }

        bool IsTypeSectionOver { get; set; }

        bool HasNonTranslatableTypeSection { get; set; }

        bool InstructionTextContainsInnerFieldTags { get; set; }

        IFieldContent ParentContent { get; set; }
        /// <summary>
        /// Nested content links upward through ParentContent, and HasParent reports whether such a
        /// link exists.
        /// </summary>
        bool HasParent { get; }

        void Add(Entity entity);
        void InsertBeforeDefaultEndOfField(Entity entity);
        /// <summary>
        /// The predicate decides which entities count, and the last entity it matches bounds the
        /// clearing.
        /// </summary>
        void ClearContentBeforeLastEntityOfType(System.Func<Entity,bool> getType);
        void ClearBeforeDefaultEndOfField();
        IList<Entity> EntireContent { get;}
        void Remove(Entity entity);
        void Insert(int position, Entity entity);
    }
}
