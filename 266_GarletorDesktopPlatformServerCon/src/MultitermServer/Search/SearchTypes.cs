using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// Type of multi-termbase search.
    /// </summary>
    public enum MultiSearchType
    {
        /// <summary>Sequential search.</summary>
        Sequential = 0,
        /// <summary>Hierarchical search.</summary>
        Hierarchical = 1,
        /// <summary>Parallel search.</summary>
        Parallel = 2,
    }

    /// <summary>
    /// The way software tries to match locales to indexes. 
    /// </summary>
    public enum IndexMatchingType
    {
        /// <summary>Use already known index name.</summary>
        UseIndexName = 0,
        /// <summary>Guess the index from locale for examples en-US -> en*</summary>
        GuessIndex = 1
    }
}
