/*
 * Extends a definition level with its persisted form. Each level pairs the IPersistanceTag holding
 * stored data with the ISchemaTag describing it, and carries Value alongside OriginalValue and
 * ModifiedValue. Besides its actual children it lists AvailableLevels. It also counts children of
 * the same kind, with or without empty ones, and flags term and index levels.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;
using System.Collections;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance
{
	public interface IPersistanceLevel : IDefinitionLevel
	{
		IPersistanceLevel getAvailableLevel(int index);

		IList AvailableLevels
		{
			get;
		}

		IDefinitionLevelListIterator AvailableLevelListIterator
		{
			get;
		}

		string OriginalValue
		{
			get;
		}

		IPersistanceTag PersistanceTag
		{
			get;
		}

		int getSameNonEmptyChildLevelCount(IPersistanceLevel childPersistanceLevel);

		int getSameChildLevelCount(IPersistanceLevel childPersistanceLevel);

		ISchemaTag SchemaTag
		{
			get;
		}

		string Value
		{
			get;
			set;
		}

		bool ModifiedValue
		{
			get;
		}

		bool TermLevel
		{
			get;
		}

		bool IndexLevel
		{
			get;
		}

		int childrenIndexCount();

		bool areAllEmptyTerms();

		void setChildrenReadOnly();
	}
}
