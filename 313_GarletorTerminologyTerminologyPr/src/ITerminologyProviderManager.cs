using System;
using System.Threading.Tasks;
using Garletor.Core.Globalization.Async;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// Provides core <see cref="ITerminologyProvider"/> management capabilities.
	/// </summary>
	public interface ITerminologyProviderManager
	{
		/// <summary>
		/// Gets a terminology provider using its URI.
		/// </summary>
		/// <param name="uri">
		/// The URI of the terminology provider to retrieve.
		/// </param>
		/// <returns>
		/// The requested terminology provider, null if no terminology provider with
		/// the given URI could be found.
		/// </returns>
		ITerminologyProvider GetTerminologyProvider(Uri uri);

		/// <summary>
		/// Asynchronously creates a new termbase.
		/// </summary>
		/// <param name="request">
		/// Describes which type of termbase provider to create, its representation, and
		/// whether or not to open it once it has been created.
		/// </param>
		/// <returns>
		/// The result of the created provider.
		/// </returns>
		Task<OperationResult> CreateTermbaseAsync(CreateTermbaseRequest request);
	}
}
