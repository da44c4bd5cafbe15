/*
 * Holds one language resource's type, culture and content. Each setter except UniqueId's calls
 * MarkAsDirty only when the new value differs from the stored one.
 */
using System;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// One language resource of a template: its type, culture and data.
    /// </summary>
    public class LanguageResourceEntity : Item
    {
        /// <summary>
        /// Nullable: null and any resource type count as different values, so setting the first
        /// type marks the entity dirty.
        /// </summary>
        private LanguageResourceType? _type;
        private string _cultureName;
        private byte[] _data;

        public Guid? UniqueId { get; set; }

        public LanguageResourceType? Type
        {
            get => _type;
            set
            {
                if (_type == value)
                {
                    return;
                }
                _type = value;
                MarkAsDirty();
            }
        }

        public string CultureName
        {
            get => _cultureName;
            set
            {
                if (_cultureName == value)
                {
                    return;
                }
                _cultureName = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The resource's content, as the language platform stores it.
        /// </summary>
        public byte[] Data
        {
            get => _data;
            set
            {
                // Compared by reference, not by content: writing into the stored array never marks
                // the entity dirty, while assigning a new array with the same bytes does.
                if (ReferenceEquals(_data, value))
                {
                    return;
                }
                _data = value;
                MarkAsDirty();
            }
        }
    }
}
