/*
 * Definition that holds only a root level and delegates saving, text rendering and history updates
 * to it. Lookup by id walks the tree depth-first, checking each level before its children in list
 * order, and returns the first level whose GlobalId matches, or null. The root must be set before
 * any of these calls.
 */
using System.IO;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class DefaultDefinition : Definition
	{
		private DefinitionLevel _rootLevel;

		public virtual DefinitionLevel getDefinitionLevelById(int id) {
			return getMatchingDefinitionLevel( _rootLevel, id );
		}

		public virtual DefinitionLevel RootLevel
		{
			get
			{
				return _rootLevel;
			}

			set
			{
				_rootLevel = value;
			}

		}

		public virtual void save(TextWriter writer)
		{
			_rootLevel.save(writer);
		}

		public override string ToString()
		{
			return _rootLevel.ToString();
		}

		public virtual void updateHistoryInfo(HistoryInfo info)
		{
			DefinitionLevel level = RootLevel;
			level.updateHistoryInfo(info);
		}

		private DefinitionLevel getMatchingDefinitionLevel(DefinitionLevel definitionLevel, int id) {
			
			if (definitionLevel.GlobalId == id) {
				return definitionLevel;
			}
			
			// iterate over children
			DefinitionLevelListIterator iterator = definitionLevel.LevelListIterator;
			while( iterator.MoveNext() )
			{
				DefinitionLevel level = getMatchingDefinitionLevel( iterator.CurrentLevel(), id );
				if (level != null)
				{
					return level;
				}
			}
			
			return null;
			
		}
	}
}
