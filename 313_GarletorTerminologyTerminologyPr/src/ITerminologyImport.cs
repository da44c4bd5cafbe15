using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// Enumerates the possible termbase import types.
	/// </summary>
	public enum TerminologyImportType
	{
		/// <summary>
		/// Multi Term File export type.
		/// </summary>
		MTF
	}

	/// <summary>
	/// Provides termbase import methods.
	/// </summary>
	public interface ITerminologyImport
	{
		/// <summary>
		/// Imports a file into the termbase.
		/// </summary>
		/// <param name="importType">The termbase import type.</param>
		/// <param name="importFile">The file to import.</param>
		/// <param name="termbaseDefinition">The definitions of the termbase field and languages for MTF importing.</param>
		void Import(TerminologyImportType importType, string importFile, string termbaseDefinition = null);

		/// <summary>
		/// Imports multiple files of the same type into the termbase.
		/// </summary>
		/// <param name="importType">The termbase import type.</param>
		/// <param name="importFiles">The list of file paths to import.</param>
		/// <param name="importProperties">The termbase import options provided as key/value pairs.</param>
		void Import(TerminologyImportType importType, List<string> importFiles, Dictionary<string, string> importProperties = null);
	}
}
