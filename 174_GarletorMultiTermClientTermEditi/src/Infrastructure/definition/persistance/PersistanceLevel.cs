using System;
using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance
{
	/// <summary>
	/// PersistanceLevel<br/>
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
    public interface PersistanceLevel: DefinitionLevel
    {
		/// <summary>
		/// getAvailableLevel(int index).
		/// Gets a PersistanceLevel node placed between index and index+1.
		/// Assumes that the AvailableLevelListIterator is pointing to the node at index.
		///
		///
		/// @param index the index for the level to be returned.
		/// @return a PersistanceLevel.
		/// </summary>
		PersistanceLevel getAvailableLevel(int index);

		/// <summary>
		/// gets the AvailableLevels
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList AvailableLevels { get; }

		/// <summary>
		/// gets the AvailableLevelListIterator
		///
		///
		///
		/// @return a DefinitionLevelListIterator.
		/// </summary>
		DefinitionLevelListIterator AvailableLevelListIterator { get; }

		/// <summary>
		/// gets the OriginalValue
		///
		///
		///
		/// @return a string.
		/// </summary>
		string OriginalValue { get; }

		/// <summary>
		/// gets the PersistanceTag
		///
		///
		///
		/// @return a PersistanceTag.
		/// </summary>
		PersistanceTag PersistanceTag { get; }

		/// <summary>
		/// getSameNonEmptyChildLevelCount(PersistanceLevel childPersistanceLevel).
		/// Counts the number of children on the same level as childPersistanceLevel.
		/// Does not count those which can not be edited except when empty.
		///
		///
		/// @param childPersistanceLevel.
		/// @return the number of children of the same level as childPersistanceLevel.
		/// </summary>
		int getSameNonEmptyChildLevelCount(PersistanceLevel childPersistanceLevel);

		/// <summary>
		/// getSameChildLevelCount(PersistanceLevel childPersistanceLevel).
		/// Counts the number of children on the same level as childPersistanceLevel.
		///
		///
		/// @param childPersistanceLevel.
		/// @return the number of children of the same level as childPersistanceLevel.
		/// </summary>
		int getSameChildLevelCount(PersistanceLevel childPersistanceLevel);

		/// <summary>
		/// gets the SchemaTag
		///
		///
		///
		/// @return a SchemaTag.
		/// </summary>
		SchemaTag SchemaTag { get; }

		/// <summary>
		/// gets the Value
		///
		///
		///
		/// @return a string.
		/// </summary>
		string Value { get; set; }

		/// <summary>
		/// gets the ModifiedValue
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool ModifiedValue { get; }

		/// <summary>
		/// gets the TermLevel
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool TermLevel { get; }

		/// <summary>
		/// gets the IndexLevel
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool IndexLevel { get; }

		/// <summary>
		///childrenIndexCount
		/// </summary>
		/// <returns>number of indexes among the children</returns>
		int childrenIndexCount();

		/// <summary>
		/// determines if all of this termlevel are empty terms <br/>
		///
		/// @return a bool.
		/// </summary>
		bool areAllEmptyTerms();

		/// <summary>
		/// method for setting read only status for all children<br/>
		///
		/// when a subterm is read only all terms/indexes should be read only automatically
		/// </summary>
		void setChildrenReadOnly();
    }
}
