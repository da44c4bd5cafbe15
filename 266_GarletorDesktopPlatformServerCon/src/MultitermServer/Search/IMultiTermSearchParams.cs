using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// Object encapsulating Multiterm search parameters.
    /// </summary>
    public interface IMultiTermSearchParams
	{
        /// <summary>
		/// Gets or sets the expression to search for.
		/// </summary>
		string SearchExpr { get; set; }

		/// <summary>
		/// Gets or sets the result limit, that is the maximum number of items returned from the
		/// search.
		/// </summary>
		int MaxHits { get; set; }

		/// <summary>
		/// Gets or sets the type of search.
		/// </summary>
		MultiSearchType SearchType { get; set; }

        /// <summary>
        /// Gets or sets the index selection method. 
        /// </summary>
        IndexMatchingType IndexMatch { get; set; }

        /// <summary>
        /// Gets or sets flag if search should include only concepts having target term.
        /// </summary>
        bool TargetRequired { get; set; }

        /// <summary>
        /// Gets or sets flag if servers should use the full or limited view of terminology data
        /// </summary>
        bool IsFromOnline { get; set; }

        /// <summary>
        /// Gets or sets flag if search should ignore filter
        /// </summary>
        bool IgnoreFilter { get; set; }
    }
}
