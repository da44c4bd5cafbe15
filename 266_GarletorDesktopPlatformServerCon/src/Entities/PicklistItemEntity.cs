/*
 * Holds one picklist value's name. The Name setter marks the entity dirty only on an ordinal,
 * case-sensitive change, and setting UniqueId never does.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// One value of a picklist field.
    /// </summary>
    public class PicklistItemEntity : Item
    {
        private string _name;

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
    }
}
