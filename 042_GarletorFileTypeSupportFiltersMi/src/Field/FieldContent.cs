using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    /// <summary>
    /// The markup of a field as it is read: the entities of its type section (the instruction)
    /// until that is over, then those of its value (its result).
    /// </summary>
    internal abstract class FieldContent : IFieldContent
    {
        protected FieldContent()
        {
            Type = new List<Entity>();
            Value = new List<Entity>();
            InstructionTextFeatures = new InstructionTextFeatures();
        }

        public IList<Entity> Type { get; }

        public IList<Entity> Value { get; }

        public InstructionTextFeatures InstructionTextFeatures { get; set; }

        public bool IsTypeSectionOver { get; set; }

        public bool HasNonTranslatableTypeSection { get; set; }

        public bool InstructionTextContainsInnerFieldTags { get; set; }

        public IFieldContent ParentContent { get; set; }

        public bool HasParent => ParentContent != null;

        public IList<Entity> EntireContent => Type.Concat(Value).ToList();

        public virtual void Add(Entity entity)
        {
            if (IsTypeSectionOver)
            {
                Value.Add(entity);
            }
            else
            {
                Type.Add(entity);
            }
        }

        /// <summary>
        /// The start tag of a simple field is its whole type section: what follows is its value.
        /// </summary>
        public virtual void AddSimpleFieldTag(Entity entity)
        {
            Type.Add(entity);
            IsTypeSectionOver = true;
        }

        public abstract void InsertBeforeDefaultEndOfField(Entity entity);

        public abstract void ClearBeforeDefaultEndOfField();

        /// <summary>
        /// Removes the value entities before the last one of the type, except those the field
        /// keeps on clear; nothing is removed when no entity is of the type.
        /// </summary>
        public virtual void ClearContentBeforeLastEntityOfType(Func<Entity, bool> getType)
        {
            var borderEntity = Value.LastOrDefault(getType);
            if (borderEntity == null)
            {
                return;
            }

            var borderIndex = Value.IndexOf(borderEntity);
            for (var index = borderIndex - 1; index >= 0; index--)
            {
                if (!HasToKeepTagOnClear(Value[index], borderEntity))
                {
                    Value.RemoveAt(index);
                }
            }
        }

        public void Remove(Entity entity)
        {
            if (!Value.Remove(entity))
            {
                Type.Remove(entity);
            }
        }

        public void Insert(int position, Entity entity)
        {
            Value.Insert(position, entity);
        }

        protected abstract bool HasToKeepTagOnClear(Entity entity, Entity borderEntity);
    }
}
