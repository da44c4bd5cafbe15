using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// A read-only collection of <see cref="ISettingsPageCategoryReference"/> objects.
    /// </summary>
    public class SettingsPageCategoryReferenceCollection : ReadOnlyCollection<ISettingsPageCategoryReference>
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="SettingsPageCategoryReferenceCollection"/> class.
        /// </summary>
        /// <param name="list">The list to wrap.</param>
        internal SettingsPageCategoryReferenceCollection(IList<ISettingsPageCategoryReference> list)
            : base(list)
        {
        }

        #endregion

        #region Indexers

        /// <summary>
        /// Indexer by unique identifier
        /// </summary>
        public new ISettingsPageCategoryReference this[string uniqueId]
        {
            // A linear search by UniqueId; the first match wins when ids repeat, and null is
            // returned when none match.
            get
            {
                // Items is the wrapped list, so entries added to that list later are seen here.
                foreach (ISettingsPageCategoryReference settingsPageCategoryReference in Items)
                {
                    if (settingsPageCategoryReference.UniqueId == uniqueId)
                    {
                        return settingsPageCategoryReference;
                    }
                }

                return null;
            }
        }

        #endregion
    }
}
