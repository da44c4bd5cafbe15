using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// One page of the translation memories a query finds.
    /// </summary>
    public class PagedTranslationMemoryEntities
    {
        /// <summary>
        /// The page's index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The number of memories on the page.
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// The number of memories the query finds in all.
        /// </summary>
        public int TotalEntities { get; set; }

        public List<TranslationMemoryEntity> TranslationMemoryEntities { get; set; }
    }
}
