using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TranslationResourcesApi.AICompanion.Models
{
	/// <summary>
	/// Inputs for one AI search.
	/// </summary>
	public class AISearchParams
	{
		/// <summary>
		/// Gets or sets the selected prompt.
		/// </summary>
		public Prompt Prompt { get; set; }

		/// <summary>
		/// Gets or sets the selected connection.
		/// </summary>
		public Connection Connection { get; set; }

		/// <summary>
		/// Context document before and after the segmentPair from which the
		/// query is performed.
		/// </summary>
		public Document ContextSegmentPairs { get; set; }

		/// <summary>
		/// The context containing the query and potentially some other information.
		/// </summary>
		public Fragment SegmentPair { get; set; }

		/// <summary>
		/// The trigger source of the event. <see cref="SearchTriggerSource" /> for more information.
		/// </summary>
		public SearchTriggerSource TriggerSource { get; set; }
	}
}
