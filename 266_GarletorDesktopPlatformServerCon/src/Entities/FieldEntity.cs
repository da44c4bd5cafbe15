/*
 * Holds a template field's name, value type and picklist values. The Name and ValueType setters
 * call MarkAsDirty only when the value differs, while the UniqueId and PickListItems setters never
 * mark the entity dirty.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// A field of a fields template.
    /// </summary>
    public class FieldEntity : Item
    {
        private string _name;
        /// <summary>
        /// Null counts as a value of its own, so moving from null to any value type, or back to
        /// null, marks the entity dirty.
        /// </summary>
        private FieldValueType? _valueType;

        public Guid? UniqueId { get; set; }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                MarkAsDirty();
            }
        }

        public FieldValueType? ValueType
        {
            get => _valueType;
            set
            {
                if (_valueType == value)
                {
                    return;
                }
                _valueType = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The values a picklist field can take.
        /// </summary>
        public ItemCollection<PicklistItemEntity> PickListItems { get; set; }
    }
}
