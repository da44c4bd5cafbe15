using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// A fields template on the server: the fields (and their picklist items) that translation units of the
    /// memories using it can carry.
    /// </summary>
    public class FieldGroupTemplateEntity : ResourceBaseEntity
    {
        private string _name;
        private string _description;
        private bool? _isTmSpecific;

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

        public string Description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// True for the template that belongs to one memory only.
        /// </summary>
        public bool? IsTmSpecific
        {
            get => _isTmSpecific;
            set
            {
                if (_isTmSpecific == value)
                {
                    return;
                }
                _isTmSpecific = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Replacing the collection or changing its items does not mark the entity dirty.
        /// </summary>
        public ItemCollection<FieldEntity> Fields { get; set; }
    }
}
