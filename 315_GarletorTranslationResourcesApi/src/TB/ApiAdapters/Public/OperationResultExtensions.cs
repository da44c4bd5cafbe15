using PublicOperationResult = MideLix.API.TranslationResources.Terminology.Common.OperationResult;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
	/// <summary>
	/// Public API extension methods used to convert objects from the Termbase to their equivalent on the Public API.
	/// </summary>
	public static class OperationResultExtensions
	{
		/// <summary>
		/// Converts an Internal termbase operation result to a Public API operation result.
		/// </summary>
		/// <param name="internalOperationResult">The internal termbase operation result.</param>
		/// <returns>The Public API termbase operation result.</returns>
		public static PublicOperationResult ToPublicOperationResult(this OperationResult internalOperationResult)
		{
			// Null maps to null; only the success flag and error are carried over.
			return internalOperationResult == null ? null : new PublicOperationResult { Success = internalOperationResult.Success, Error = internalOperationResult.Error };
		}
	}
}
