using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// A read-only collection of <see cref="ISettingsPageReference"/> objects.
    /// </summary>
    public class SettingsPageReferenceCollection : ReadOnlyCollection<ISettingsPageReference>
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="SettingsPageReferenceCollection"/> class.
        /// </summary>
        /// <param name="list">The list to wrap.</param>
        internal SettingsPageReferenceCollection(IList<ISettingsPageReference> list)
            : base(list)
        {
        }

        #endregion

        #region Indexers

        /// <summary>
        /// Indexer by unique identifier
        /// </summary>
        public new ISettingsPageReference this[string uniqueId]
        {
            // A linear search by UniqueId; the first match wins when ids repeat, and null is
            // returned when none match.
            get
            {
                foreach (ISettingsPageReference settingsPageReference in Items)
                {
                    if (settingsPageReference.UniqueId == uniqueId)
                    {
                        return settingsPageReference;
                    }
                }

                return null;
            }
        }

        #endregion
    }
}
