using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// Information about search state.
    /// </summary>
    public interface ISearchInfo
	{
        #region Termbase Info
		/// <summary>
		/// Name of the termbase.
		/// </summary>
		string TermbaseName { get; }

		/// <summary>
		/// Name of index.
		/// </summary>
		string SourceIndex { get; }

		/// <summary>
		/// Source locale <see cref="SourceIndex"/>
		/// </summary>
		string SourceLocale { get; }

		/// <summary>
		/// Name of the target index.
		/// </summary>
		string TargetIndex { get; }

		/// <summary>
		/// Target locale <see cref="TargetIndex"/>
		/// </summary>
		string TargetLocale { get; }
        #endregion

        /// <summary>
        /// Start position for next search.
        /// </summary>
        SearchPosStruct StartPosSearchNext { get; }

		/// <summary>
		/// Start position for previous search.
		/// </summary>
		SearchPosStruct StartPosSearchPrev { get; }

		/// <summary>
		/// Flag indicating whether hits were found.
		/// </summary>
		bool HitsFound { get; }

		/// <summary>
		/// Error <see cref="ErrorMessage"/>
		/// </summary>
		string ErrorMessage { get; }

		/// <summary>
		/// Error. It holds error code returned from native code if error occurred during search.
        /// if error code is 0 and ErrorMessage is not empty it means that error occured during conversion to .NET i.e. Invalid Argument Exception.
		/// </summary>
		int ErrorCode { get; }

		/// <summary>
		/// Search space used in searches.
		/// </summary>
		int SearchSpace { get; }

		/// <summary>
		/// Last processed term for next search.
		/// </summary>
		string StartPosSearchNextTerm { get; }

		/// <summary>
		/// Last processed term for previous search.
		/// </summary>
		string StartPosSearchPrevTerm { get; }

		/// <summary>
		/// Last processed entry Id for next search.
		/// </summary>
		int StartPosSearchNextEntryId { get; }

		/// <summary>
		/// Last processed entry Id for previous search.
		/// </summary>
		int StartPosSearchPrevEntryId { get; }
	}
}
