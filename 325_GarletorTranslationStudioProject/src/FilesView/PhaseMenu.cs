using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's menus of a server project's phases (change phase, assign file): each entry is
	/// named after its phase.
	/// </summary>
	public class PhaseMenu
	{
		private static readonly Dictionary<string, Func<string>> LocalizedPhases = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Preparation", () => StringResources.Phase_Preparation },
			{ "Translation", () => StringResources.Phase_Translation },
			{ "Review", () => StringResources.Phase_Review },
			{ "Finalisation", () => StringResources.Phase_Finalisation }
		};

		/// <summary>
		/// The display name of one of the four standard phases; a custom phase of the server keeps its own name.
		/// </summary>
		public static string GetLocalizedPhaseString(string phase)
		{
			if (phase != null && LocalizedPhases.TryGetValue(phase, out var localized))
			{
				return localized();
			}
			return phase;
		}
	}
}
