/*
 * Extension methods that load a single termbase into a TermAccess connector. One takes a project
 * termbase and parses its settings XML; the other takes a settings object directly. Both wrap the
 * one settings object in a one-element list and pass the same two flags to
 * TermbaseLoader.LoadTermbases.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	internal static class TermAccessExtentions
	{
		internal static void LoadTermbase(this TermAccess termAccess, IProjectTermbase projTermbase)
		{
			var termbaseSettings = new List<TermbaseSettings>();
			// TermbaseSettings.FromXml parses the project termbase's SettingsXml; a parse failure
			// surfaces here before any loading starts.
			termbaseSettings.Add(TermbaseSettings.FromXml(projTermbase.SettingsXml));

			TermbaseLoader.LoadTermbases(termAccess.Connector, termbaseSettings, false, true);
		}

		internal static void LoadTermbase(this TermAccess termAccess, TermbaseSettings termbaseSetting)
		{
			var termbaseSettings = new List<TermbaseSettings> { termbaseSetting };
			TermbaseLoader.LoadTermbases(termAccess.Connector, termbaseSettings, false, true);
		}
	}
}
