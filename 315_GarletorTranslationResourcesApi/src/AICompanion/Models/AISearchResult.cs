using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TranslationResourcesApi.AICompanion.Models
{
	/// <summary>
	/// The same search result, converted twice: once with revisions accepted and once with them
	/// rejected.
	/// </summary>
	public class AISearchResult
	{
		/// <summary>
		/// The search result when accepting the document revisions.
		/// </summary>
		public Document ResultWithRevisions { get; set; }

		/// <summary>
		/// The search result when rejecting the document revisions.
		/// </summary>
		public Document ResultWithoutRevisions { get; set; }
	}
}
