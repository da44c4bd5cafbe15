/*
 * Holds a termbase definition's server-supplied rights: index name lists for reading, writing,
 * removing and bidirectional writing, entry class lists, and entry-level flags. The lists come in
 * through write-only setters and go out through getters, and index checks look up an Index by its
 * Name in those lists. The three set methods walk only the direct children of the root entry level
 * and mark Index levels read-only, removable or bidirectional, so the lists must be set before
 * they run; a null list means no index qualifies.
 */
using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.definition
{
	public class DefaultMtixDefinition : DefaultDefinition, MtixDefinition
	{
		private System.Collections.IList _bidiWriteIndexList;
		private bool _changeEntryClass;
		private System.Collections.IList _entryClassIdList;
		private System.Collections.IList _entryClassList;
		private bool _entryLevelRead;
		private bool _entryLevelWrite;
		private bool _fullForm;
		private System.Collections.IList _indexList; //lists all indexes available to the user for reading
		private System.Collections.IList _writeIndexList;  //lists the write-able indexes available to the user for an entry or entry class.
		private System.Collections.IList _removeIndexList;  //lists the removable indexes available to the user for an entry or entry class.

		#region property methods
		public virtual System.Collections.IList BidiWriteIndexes
		{
			get {return _bidiWriteIndexList;}
		}
		public virtual System.Collections.IList EntryClasses
		{
			get {return _entryClassList;}
		}
		public virtual System.Collections.IList EntryClassIds
		{
			get {return _entryClassIdList;}
		}
		public virtual  System.Collections.IList Indexes
		{
			get {return _indexList;}
		}
		public virtual  System.Collections.IList WriteIndexes
		{
			get {return _writeIndexList;}
		}
		public virtual System.Collections.IList RemoveIndexes
		{
			get {return _removeIndexList;}
		}
		public virtual bool ChangeEntryClass
		{
			set {_changeEntryClass = value;}
			get {return _changeEntryClass;}
		}
		public virtual bool EntryLevelRead
		{
			set {_entryLevelRead = value;}
			get {return _entryLevelRead;}
		}
		public virtual bool EntryLevelWrite
		{
			set {_entryLevelWrite = value;}
			get {return _entryLevelWrite;}
		}
		public virtual bool FullForm
		{
			set {_fullForm = value;}
			get {return _fullForm;}
		}
		/// <summary>
		/// True until an entry class list is assigned; assigning an empty list already makes it
		/// false.
		/// </summary>
		public virtual bool LocalTermbase
		{
			get {return _entryClassList == null;}
		}
		#endregion property methods
		
		/// <summary>
		/// Example: write list ["English", "German"] and an index named "French" gives false; a
		/// null list gives false for every index.
		/// </summary>
		public virtual bool isWritableIndex(Index index)
		{
			bool result = false;

			if( _writeIndexList != null )
			{
				result = _writeIndexList.Contains( index.Name );
			}

			return result;
		}

		/// <summary>
		/// Same name lookup as isWritableIndex, against the removable list.
		/// </summary>
		public virtual bool isRemovableIndex(Index index)
		{
			bool result = false;

			if( _removeIndexList != null )
			{
				result = _removeIndexList.Contains( index.Name );
			}

			return result;
		}

		#region ServerDefinition implementations
		public virtual System.Collections.IList BidiWriteIndexList
		{
			set {_bidiWriteIndexList = value;}
		}
		public virtual System.Collections.IList EntryClassIdList
		{
			set {_entryClassIdList = value;}
		}
		public virtual System.Collections.IList EntryClassList
		{
			set {_entryClassList = value;}
		}
		/// <summary>
		/// Marks each non-writable index and its children read-only; it never sets ReadOnly back to
		/// false, so an index marked once stays marked if the write list later grows.
		/// </summary>
		public virtual void setNonWriteableIndexesReadOnly()
		{
			DefinitionLevelListIterator iterator = EntryLevel.LevelListIterator;

			while(iterator.MoveNext())
			{
				DefinitionLevel level = iterator.CurrentLevel();

				if( level is Index)
				{
					Index indexLevel = (Index)level;
					if(!isWritableIndex(indexLevel))
					{
						indexLevel.ReadOnly = true;
						indexLevel.setChildrenReadOnly();
					}
				}
			}
		}
		/// <summary>
		/// Assigns true or false for every index, so a rerun after changing the removable list
		/// brings all flags up to date.
		/// </summary>
		public virtual void setRemovableIndexes()
		{
			DefinitionLevelListIterator iterator = EntryLevel.LevelListIterator;

			while(iterator.MoveNext())
			{
				DefinitionLevel level = iterator.CurrentLevel();

				if( level is Index)
				{
					Index indexLevel = (Index)level;

					indexLevel.Removable = isRemovableIndex(indexLevel);
				}
			}
		}
		/// <summary>
		/// Only ever sets Bidi to true; with a null bidi list no index is touched.
		/// </summary>
		public virtual void setBidiIndexes()
		{
			System.Collections.IList bidiIndexes = BidiWriteIndexes;
			DefinitionLevelListIterator iterator = EntryLevel.LevelListIterator;

			while(iterator.MoveNext())
			{
				DefinitionLevel level = iterator.CurrentLevel();

				if( level is Index)
				{
					Index indexLevel = (Index)level;

					if(bidiIndexes != null && bidiIndexes.Contains(indexLevel.Name))
					{
						indexLevel.Bidi = true;
					}
				}
			}
		}

		public virtual System.Collections.IList IndexList
		{
			set {_indexList = value;}
		}
		public virtual System.Collections.IList WriteIndexList
		{
			set {_writeIndexList = value;}
		}
		public virtual System.Collections.IList RemoveIndexList
		{
			set {_removeIndexList = value;}
		}


		#endregion DefinitionInfo implementations

		/// <summary>
		/// Throws InvalidCastException if the root level is not an EntryLevel.
		/// </summary>
		private EntryLevel EntryLevel
		{
			get {return (EntryLevel)RootLevel;}
		}
	}
}
