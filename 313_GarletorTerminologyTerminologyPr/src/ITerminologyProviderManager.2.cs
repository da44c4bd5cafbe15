using System;
using System.Threading.Tasks;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents a TerminologyProvider manager interface. This class is meant to be MEF exposed.
    /// </summary>
    /// <remarks>
    /// This interface should be considered deprecated, use either the ITerminologyProviderService on Studio 2015
    /// </remarks>
    public interface ITerminologyProviderManager : IDisposable
    {
        #region Methods

        /// <summary>
        /// Returns the terminology provider with the specified uri.
        /// </summary>
        /// <param name="uri">The uri of the terminology provider to retrieve.</param>
        /// <returns>The terminology provider with the specified uri or null.</returns>
        ITerminologyProvider GetTerminologyProvider(Uri uri);

		/// <summary>
		/// Creates a termbase using the information provided in the request.
		/// </summary>
		/// <param name="request">The request containing the details for the termbase to create.</param>
		/// <returns>An operation result which indicates whether the operation was successful and if an error occurred.</returns>
		Task<OperationResult> CreateTermbaseAsync(CreateTermbaseRequest request);

		#endregion
	}
}
