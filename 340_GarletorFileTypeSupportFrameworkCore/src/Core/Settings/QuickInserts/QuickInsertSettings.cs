using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// One quick insert: its id, names, and the markup it inserts.
    /// </summary>
    [Serializable]
    public class QuickInsertSettings
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The markup the quick insert inserts, as it is kept in the settings.
        /// </summary>
        public string MarkupDataContent { get; set; }

        public bool DisplayOnToolBar { get; set; }
    }
}
