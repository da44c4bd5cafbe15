namespace Garletor.TranslationResourcesApi.AICompanion.Models
{
	/// <summary>
	/// The trigger source of the event used to retrieve an AI Companion match.
	/// </summary>
	public enum SearchTriggerSource 
	{
		/// <summary>
		/// Search triggered via e.g. Ctrl+Enter.
		/// </summary>
		Search,

		/// <summary>
		/// Navigation triggered via e.g. the Next button, goto next segment etc.
		/// </summary>
		Navigation,

		/// <summary>
		/// Search started by the user from the assistant panel (same as <see cref="Search"/>).
		/// </summary>
		User = Search,

		/// <summary>
		/// Search started by the assistant itself when the active segment changes (same as <see cref="Navigation"/>).
		/// </summary>
		Plugin = Navigation
	}
}
