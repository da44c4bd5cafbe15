/*
 * Refers to a related Item either through a loaded entity or through its identity alone.
 * ForeignKey falls back to the loaded entity's Id when no key is stored, and IsLoaded reports
 * whether nothing remains to resolve.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    public class ItemReference<T> where T : Item, new()
    {
        protected ItemIdentity _foreignKey;
        protected Item _relatedEntity;

        public ItemReference()
        {
        }

        public ItemReference(T entity)
        {
            _relatedEntity = entity;
        }

        public ItemReference(ItemIdentity foreignKey)
        {
            ForeignKey = foreignKey;
        }

        public ItemReference(Guid foreignKey) : this(new ItemIdentity(foreignKey))
        {
        }

        public T Entity
        {
            get => (T)_relatedEntity;
            set
            {
                _relatedEntity = value;
                // Assigning Entity overwrites any stored key, so assigning null clears the key as
                // well.
                ForeignKey = _relatedEntity?.Id;
            }
        }

        public ItemIdentity ForeignKey
        {
            get => _foreignKey ?? _relatedEntity?.Id;
            set => _foreignKey = value;
        }

        /// <summary>
        /// Also true when there is no key or its Value is null; a reference built from a key with a
        /// non-null Value stays false until Entity is set.
        /// </summary>
        public bool IsLoaded => _relatedEntity != null || _foreignKey == null || _foreignKey.Value == null;
    }
}
