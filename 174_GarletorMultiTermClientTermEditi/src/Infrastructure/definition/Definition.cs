using System.IO;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	/// <summary>
	/// A termbase entry definition, arranged as a tree of levels that starts at RootLevel.
	/// </summary>
	public interface Definition
	{
		DefinitionLevel RootLevel { get; set; }

		/// <summary>
		/// Finds a level by its id anywhere in the definition.
		/// </summary>
		DefinitionLevel getDefinitionLevelById(int id);

		void save(TextWriter writer);

		void updateHistoryInfo(HistoryInfo info);
	}
}
