using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Flags can be combined; zero means no condition is set, which still prompts for every change.
	/// </summary>
	[Flags]
	public enum AutopropagatePromptConditions
	{
		/// <summary>
		/// User wants to manually approve every auto-propagation change. There are no conditions that determine if the prompt would appear.
		/// </summary>
		NoConditions = 0,

		/// <summary>
		/// User wants to be prompted when translation is changed for segments that have repetitions with different translations.
		/// </summary>
		RepetitionHasBeenTranslatedDifferently = 1,

		/// <summary>
		/// User wants to be prompted when translation is changed for segments that have repetitions with no translation.
		/// </summary>
		RepetitionHasNoTranslation = 2,

		/// <summary>
		/// User wants to be prompted when translation is changed for segments that have repetitions that are confirmed.
		/// </summary>
		RepetitionIsConfirmed = 4,

		/// <summary>
		/// The names the settings page uses for the same conditions.
		/// </summary>
		Never = NoConditions,
		TranslatedDifferently = RepetitionHasBeenTranslatedDifferently,
		NoTranslation = RepetitionHasNoTranslation,
		Confirmed = RepetitionIsConfirmed,

		/// <summary>
		/// The names the editor's auto-propagation service gives the conditions it finds on a repetition.
		/// </summary>
		None = NoConditions,
		PotentialOverwriteManualTranslation = RepetitionHasBeenTranslatedDifferently,
		ReplaceEmpty = RepetitionHasNoTranslation,
		ReplaceConfirmedSegment = RepetitionIsConfirmed
	}
}
