/*
 * Holds one direction's cultures, its unit count and the reference to its memory, and builds from
 * them the identity that names the direction. Each setter except UniqueId's calls MarkAsDirty only
 * when the value changes. Nothing here clears IsDirty, so changing a culture from "en-US" to
 * "de-DE" and back still leaves the entity dirty.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// One language direction (source and target culture) of a server translation memory.
    /// </summary>
    public class LanguageDirectionEntity : Item
    {
        private string _sourceCultureName;
        private string _targetCultureName;
        private int _tuCount;
        /// <summary>
        /// The key value of this reference becomes the TranslationMemoryId of
        /// LanguageDirectionIdentity. It falls back to Guid.Empty when the reference or its key is
        /// null, or when the value is not a Guid.
        /// </summary>
        private ItemReference<TranslationMemoryEntity> _translationMemory;

        public Guid? UniqueId { get; set; }

        public string SourceCultureName
        {
            get => _sourceCultureName;
            set
            {
                // Plain string ==, so the check is ordinal and case-sensitive: changing "en-US" to
                // "en-us" counts as a change.
                if (_sourceCultureName == value)
                {
                    return;
                }
                _sourceCultureName = value;
                MarkAsDirty();
            }
        }

        public string TargetCultureName
        {
            get => _targetCultureName;
            set
            {
                if (_targetCultureName == value)
                {
                    return;
                }
                _targetCultureName = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The number of translation units, as the server last counted them.
        /// </summary>
        public int TuCount
        {
            get => _tuCount;
            set
            {
                if (_tuCount == value)
                {
                    return;
                }
                _tuCount = value;
                MarkAsDirty();
            }
        }

        public ItemReference<TranslationMemoryEntity> TranslationMemory
        {
            get => _translationMemory;
            set
            {
                // Compared by reference: assigning a new reference object, even one naming the
                // same memory, marks the entity dirty, while null to null returns early.
                if (ReferenceEquals(_translationMemory, value))
                {
                    return;
                }
                _translationMemory = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The memory and cultures that name this direction in calls to the server.
        /// </summary>
        public LanguageDirectionIdentity LanguageDirectionIdentity => new LanguageDirectionIdentity
        {
            TranslationMemoryId = TranslationMemory?.ForeignKey?.Value is Guid id ? id : Guid.Empty,
            Source = SourceCultureName,
            Target = TargetCultureName
        };
    }
}
