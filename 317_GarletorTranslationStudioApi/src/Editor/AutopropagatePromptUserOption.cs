namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Whether auto-propagation prompts always, only under set conditions, or never.
	/// </summary>
	public enum AutopropagatePromptUserOption
	{
		Always = 0,
		Conditional,
		Never,
		ConditionsAreMet = Conditional,
		/// <summary>
		/// The names the editor's auto-propagation service uses.
		/// </summary>
		AlwaysPromptUser = Always,
		NeverPromptUser = Never
	}
}
