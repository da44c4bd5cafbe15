using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.mtix.constants;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;


namespace Garletor.MultiTerm.Client.TermEditing.mtix.definition
{
	/// <summary>
	/// Definition<br/>
	///
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
    public interface MtixDefinition : Definition
    {
		/// <summary>
		/// gets the EntryClasses
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList EntryClasses { get; }

		/// <summary>
		/// gets the EntryClassIds
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList EntryClassIds { get; }

		/// <summary>
		/// gets the Indexes
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList Indexes { get; }

		/// <summary>
		/// gets the WriteIndexes
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList WriteIndexes { get; }

		/// <summary>
		/// gets the BidiWriteIndexes
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList BidiWriteIndexes { get; }

		/// <summary>
		/// gets the RemoveIndexes
		///
		///
		///
		/// @return a IList.
		/// </summary>
		IList RemoveIndexes { get; }

		/// <summary>
		/// gets the ChangeEntryClass
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool ChangeEntryClass { get; }

		/// <summary>
		/// gets the EntryLevelRead
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool EntryLevelRead { get; }

		/// <summary>
		/// gets the EntryLevelWrite
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool EntryLevelWrite { get; }

		/// <summary>
		/// gets the FullForm
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool FullForm { get; }

		/// <summary>
		/// gets the LocalTermbase
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool LocalTermbase { get; }

		/// <summary>
		/// isWritableIndex(Index index)<br/>
		///
		/// @param index a model.Index.
		/// @return a bool.
		/// </summary>
		bool isWritableIndex(Index index);

		/// <summary>
		/// isRemovableIndex(Index index)<br/>
		///
		/// @param index a model.Index.
		/// @return a bool.
		/// </summary>
		bool isRemovableIndex(Index index);

		/// <summary>
		/// setNonWriteableIndexesReadOnly()<br/>
		///
		///
		///
		/// </summary>
		void setNonWriteableIndexesReadOnly();

		/// <summary>
		/// setRemovableIndexes()<br/>
		///
		///
		///
		/// </summary>
		void setRemovableIndexes();

		/// <summary>
		/// set BidiIndexes()<br/>
		///
		///
		///
		/// </summary>
		void setBidiIndexes();
	}
}
