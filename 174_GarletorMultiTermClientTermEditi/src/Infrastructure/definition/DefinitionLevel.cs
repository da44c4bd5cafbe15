using System.IO;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	/// <summary>
	/// One node of the definition tree. Levels can be added, inserted, moved and removed, and carry
	/// flags for modified, deleted, read-only and removable state.
	/// </summary>
	public interface DefinitionLevel
	{
		void addLevel(DefinitionLevel definitionLevel);

		/// <summary>
		/// GlobalId is separate from Id; the two should not be used in place of each other.
		/// </summary>
		int GlobalId { get; }

		int Id { get; }

		DefinitionLevel getLevel(int index);

		DefinitionLevel getLevelByName(string name);

		int LevelCount { get; }

		DefinitionLevelListIterator LevelListIterator { get; }

		string Name { get; }

		/// <summary>
		/// Settable, so that a level can be attached to the definition that owns it.
		/// </summary>
		Definition OwnerDefinition { get; set; }

		DefinitionLevel ParentLevel { get; }

		string Path { get; }

		void insertLevel(int index, DefinitionLevel definitionLevel);

		bool Deleted { get; }

		bool Modified { get; }

		bool ReadOnly { get; }

		bool Removable { get; }

		void moveLevel(int index, DefinitionLevel definitionLevel);

		void moveLevelDown(int index, DefinitionLevel definitionLevel);

		bool read(Definition definition);

		/// <summary>
		/// Registered handlers are told when sub-levels are added or removed.
		/// </summary>
		void registerEventHandler(DefinitionLevelEventHandler definitionLevelEventHandler);

		void removeLevel(DefinitionLevel definitionLevel);

		void save(TextWriter writer);

		void unregisterEventHandler(DefinitionLevelEventHandler definitionLevelEventHandler);

		void updateHistoryInfo(HistoryInfo info);
	}
}
