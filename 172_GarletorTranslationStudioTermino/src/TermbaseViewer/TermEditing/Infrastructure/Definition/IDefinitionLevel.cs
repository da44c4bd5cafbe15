/*
 * Node contract for the definition tree. Each level has a Name, Path, local Id and GlobalId, a
 * ParentLevel and an owning IDefinition. Its ordered child levels are reached by index, by name or
 * through an iterator. Children are added, inserted, moved or removed here, and registered
 * IDefinitionLevelEventHandler listeners get sub-level notifications. Deleted, Modified, ReadOnly
 * and Removable report the level's state, and save writes it to a TextWriter.
 */
using System.IO;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition
{
	public interface IDefinitionLevel
	{
		void addLevel(IDefinitionLevel definitionLevel);

		int GlobalId
		{
			get;
		}

		int Id
		{
			get;
		}

		IDefinitionLevel getLevel(int index);

		IDefinitionLevel getLevelByName(string name);

		int LevelCount
		{
			get;
		}

		IDefinitionLevelListIterator LevelListIterator
		{
			get;
		}

		string Name
		{
			get;
		}

		IDefinition OwnerDefinition
		{
			get;
			set;
		}

		IDefinitionLevel ParentLevel
		{
			get;
		}

		string Path
		{
			get;
		}

		void insertLevel(int index, IDefinitionLevel definitionLevel);

		bool Deleted
		{
			get;
		}

		bool Modified
		{
			get;
		}

		bool ReadOnly
		{
			get;
		}

		bool Removable
		{
			get;
		}

		void moveLevel(int index, IDefinitionLevel definitionLevel);

		void moveLevelDown(int index, IDefinitionLevel definitionLevel);

		bool read(IDefinition definition);

		void registerEventHandler(IDefinitionLevelEventHandler definitionLevelEventHandler);

		void removeLevel(IDefinitionLevel definitionLevel);

		void save(TextWriter writer);

		void unregisterEventHandler(IDefinitionLevelEventHandler definitionLevelEventHandler);

		void updateHistoryInfo(HistoryInfo info);
	}
}
