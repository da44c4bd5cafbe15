/*
 * Declares a disposable termbase service that reads a termbase's languages as a string map,
 * creates, registers and fills termbases, and gathers matches.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase;
namespace Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm {
	interface IMultiTerm : System.IDisposable {
		Dictionary<string, string> ReadTermbaseLanguages(string termbasePath);
		void AddTermbase(string path);
		void CreateTermbase(string xdtPath, string termbasePath, string name, string description);
		void FillTermbase(string path, List<string> xmlEntries);
		/// <summary>
		/// Results are written into the caller-supplied collections instead of being returned.
		/// </summary>
		void GetMatchEntries(List<TermbaseMatches> termbaseMatches, List<string> xmlEntries, HashSet<string> alreadyFound);
		string CreateXdt(out string name, out string description);
	}
}
