using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// Object encapsulating Termbase search parameters.
    /// </summary>
    public interface ITermbaseSearchParams
	{
		#region Termbases Info
		/// <summary>
		/// The name of the termbase.
		/// </summary>
		string TermbaseName { get; set; }

		/// <summary>
		/// Cookie representing the termbase.
		/// </summary>
		string TermbaseCookie { get; set; }

		/// <summary>
		/// Which index to search in.
		/// </summary>
		string SourceIndex { get; set; }

		/// <summary>
		/// The source locale.
		/// </summary>
		string SourceLocale { get; set; }

		/// <summary>
		/// The target index name.
		/// </summary>
		string TargetIndex { get; set; }

		/// <summary>
		/// The target locale.
		/// </summary>
		string TargetLocale { get; set; }

		/// <summary>
		/// Flag indicating whether the termbase is local.
		/// </summary>
		bool IsLocalTermbase { get; set; }

		/// <summary>
		/// Object allowing access to single termbase search.
		/// </summary>
		ITermbaseSearchAccess TermbaseSearchAccess { get; set; }

		/// <summary>
		/// API name of termbase. How termbase is known in system.
		/// </summary>
		string TermbaseAPIName { get; set; }
		#endregion

		/// <summary>
		/// Start position for next search.
		/// </summary>
		SearchPosStruct StartingPosNext { get; set; }

		/// <summary>
		/// Start position for previous search.
		/// </summary>
		SearchPosStruct StartingPosPrev { get; set; }
	}
}
