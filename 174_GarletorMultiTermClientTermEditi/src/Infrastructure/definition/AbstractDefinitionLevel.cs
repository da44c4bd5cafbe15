/*
 * Base node of the definition tree: each level keeps an ordered child list created on first use, a
 * parent link, an owner Definition, and flags for deletion, read-only and removability. The public
 * addLevel, insertLevel and removeLevel check the read-only state of this level and its ancestors,
 * mark the structure modified and notify registered DefinitionLevelEventHandler objects by
 * reflection. The *Internal helpers and moveLevel only change the list and the parent link. A
 * level is read-only if it or any ancestor is flagged, and removable only if it and every ancestor
 * are.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public abstract class AbstractDefinitionLevel : DefinitionLevel
	{
		private const string ON_SUB_LEVEL_ADDED = "onSubLevelAdded";
		private const string ON_SUB_LEVEL_REMOVED = "onSubLevelRemoved";
		/// <summary>
		/// Separator written before each level name when Path is built.
		/// </summary>
		public static string PATH_DELIMITER = "->";

		/// <summary>
		/// Set on the removed child by removeLevel; nothing in this class clears it.
		/// </summary>
		private bool _deleted;
		/// <summary>
		/// Handlers notified after add, insert and remove, in registration order.
		/// </summary>
		private IList _eventHandlers;
		private bool _isReadOnly;
		private IList _levels;
		/// <summary>
		/// Set by add, insert and remove on this level only; Modified also consults the children.
		/// </summary>
		private bool _modifiedStructure;
		private Definition _ownerDefinition;
		private DefinitionLevel _parentLevel;

		/// <summary>
		/// Consumes the iterator and returns the first level whose Name equals the given name, or
		/// null when none matches.
		/// </summary>
		protected internal static DefinitionLevel getLevelByName(DefinitionLevelListIterator iterator, string name)
		{
			while( iterator.MoveNext() )
			{
				DefinitionLevel level = iterator.CurrentLevel();
				if( level.Name.Equals( name ) )
				{
					return level;
				}
			}
			return null;
		}

		/// <summary>
		/// Thin wrapper over the enumerator of a live child list; changing an ArrayList while
		/// iterating makes the next MoveNext throw.
		/// </summary>
		protected internal class DefaultDefinitionLevelListIterator : DefinitionLevelListIterator, IEnumerator
		{
			private readonly AbstractDefinitionLevel _enclosingInstance;

			/// <summary> Creates a <con>DefaultDefinitionLevelListIterator</con> instance.
			/// The iterator iterates over the collection of the parent level.
			/// </summary>
			public DefaultDefinitionLevelListIterator(AbstractDefinitionLevel enclosingInstance)
				:this(enclosingInstance, enclosingInstance.levels())
			{
			}

			/// <summary> Creates a <con>DefaultDefinitionLevelListIterator</con> instance.
			/// The iterator iterates over the specified levels.
			/// </summary>
			public DefaultDefinitionLevelListIterator(AbstractDefinitionLevel enclosingInstance, IList levels)
			{
				_enclosingInstance = enclosingInstance;
				_enumerator = levels.GetEnumerator();
			}

			public virtual DefinitionLevel CurrentLevel()
			{
				return (DefinitionLevel) _enumerator.Current;
			}

			internal IEnumerator _enumerator;

			#region IEnumerator Members

			public object Current
			{
				get
				{
					return _enumerator.Current;
				}
			}

			public bool MoveNext()
			{
				return _enumerator.MoveNext();
			}

			public void Reset()
			{
				_enumerator.Reset();
			}

			#endregion
		}

		public abstract void updateHistoryInfo(HistoryInfo info);
		public abstract void save(TextWriter writer);
		public abstract void moveLevelDown(int index, DefinitionLevel definitionLevel);

		public abstract string Name { get; }
		public abstract int GlobalId { get; }

		/// <summary>
		/// Own flag only; Removable combines it with every ancestor's flag.
		/// </summary>
		private bool _isRemovable = true;

		protected internal AbstractDefinitionLevel()
		{
			_eventHandlers = new ArrayList();
		}

		/// <summary>
		/// Rejects a level that already has a parent and refuses changes when this level or any
		/// ancestor is read-only; the new child takes this level's owner Definition.
		/// </summary>
		public virtual void addLevel(DefinitionLevel definitionLevel)
		{
			if (definitionLevel.ParentLevel != null)
			{
			   throw new AlreadyAssignedException();
			}
			if (ReadOnly == true) {
				throw new ReadOnlyException();
			}

			addLevelInternal(definitionLevel);
			definitionLevel.OwnerDefinition = _ownerDefinition;
			_modifiedStructure = true;
			invokeEventHandlers(ON_SUB_LEVEL_ADDED, definitionLevel);
		}

		/// <summary>
		/// Position of this level in its parent's child list, found by IndexOf; a parent is
		/// required, and the result is -1 if the parent's list does not hold this level.
		/// </summary>
		public virtual int Id
		{
			get
			{
				AbstractDefinitionLevel parent = (AbstractDefinitionLevel) ParentLevel;
				IList childList = parent.levels();
				return childList.IndexOf(this);
			}
		}

		public virtual DefinitionLevel getLevel(int index)
		{
			return (DefinitionLevel) levels()[index];
		}

		public virtual DefinitionLevel getLevelByName(string name)
		{
			return getLevelByName(LevelListIterator,name);
		}

		/// <summary>
		/// Created on first use through the overridable createDefinitionLevelList, so subclasses
		/// can choose the list type.
		/// </summary>
		private IList levels()
		{
			if( _levels == null )
			{
				_levels = createDefinitionLevelList();
			}
			return _levels;
		}

		public virtual int LevelCount
		{
			get
			{
				return levels().Count;
			}

		}

		public virtual DefinitionLevelListIterator LevelListIterator
		{
			get
			{
				return new DefaultDefinitionLevelListIterator(this);
			}

		}

		public virtual Definition OwnerDefinition
		{
			get
			{
				return _ownerDefinition;
			}

			set
			{
				_ownerDefinition = value;
			}

		}

		public virtual DefinitionLevel ParentLevel
		{
			get
			{
				return _parentLevel;
			}

		}

		/// <summary>
		/// Example: for root, entry, term, getPath builds "-&gt;entry-&gt;term", because the root
		/// has no parent and adds no name; ReplaceFirst then swaps the first delimiter for an empty
		/// string, giving "entry-&gt;term".
		/// </summary>
		public virtual string Path
		{
			get
			{
				StringBuilder path = new StringBuilder();
				getPath(this, path);
				string retVal = path.ToString();
				retVal = StringHelperClass.ReplaceFirst(retVal, PATH_DELIMITER, "");
				return retVal;
			}

		}

		public virtual void  insertLevel(int index, DefinitionLevel definitionLevel)
		{
			if (definitionLevel.ParentLevel != null)
			{
			   throw new AlreadyAssignedException();
			}
			if (ReadOnly == true) {
				throw new ReadOnlyException();
			}

			insertLevelInternal(index, definitionLevel);
			definitionLevel.OwnerDefinition = _ownerDefinition;
			_modifiedStructure = true;
			invokeEventHandlers(ON_SUB_LEVEL_ADDED, definitionLevel);
		}

		public virtual bool Deleted
		{
			get
			{
				return _deleted;
			}

		}

		/// <summary>
		/// True when this level's own structure changed or any descendant reports a change.
		/// </summary>
		public virtual bool Modified
		{
			get
			{
				bool modifiedLevel = ModifiedChildrenStructure;
				return modifiedLevel || _modifiedStructure;
			}

		}

		public virtual bool ReadOnly
		{
			get
			{
				return isReadOnlyStructure(this);
			}

			set
			{
				_isReadOnly = value;
			}

		}

		public virtual bool Removable
		{
			get
			{
				return isRemovableStructure(this);
			}

			set
			{
				_isRemovable = value;
			}

		}

		/// <summary>
		/// Removes the level first, so index is read against the shortened list, and -1 appends at
		/// the end. Unlike the public add and remove methods, this one does no read-only check,
		/// sets no modified flag and notifies no handlers.
		/// </summary>
		public virtual void moveLevel(int index, DefinitionLevel definitionLevel)
		{
			removeLevelInternal(definitionLevel);
			if (index != -1)
			{
				insertLevelInternal(index, definitionLevel);
			}
			else
			{
				addLevelInternal(definitionLevel);
			}

		}

		/// <summary>
		/// Only records the owning Definition and always returns true.
		/// </summary>
		public virtual bool read(Definition definition)
		{
			OwnerDefinition = definition;
			return true;
		}

		public virtual void registerEventHandler(DefinitionLevelEventHandler definitionLevelEventHandler)
		{
			_eventHandlers.Add(definitionLevelEventHandler);
		}

		/// <summary>
		/// Refuses when read-only, then detaches the child, flags it deleted and notifies handlers;
		/// the cast requires the child to derive from this class.
		/// </summary>
		public virtual void removeLevel(DefinitionLevel definitionLevel)
		{
			if (ReadOnly == true) {
				throw new ReadOnlyException();
			}

			removeLevelInternal(definitionLevel);
			_modifiedStructure = true;
			((AbstractDefinitionLevel) definitionLevel)._deleted = true;
			invokeEventHandlers(ON_SUB_LEVEL_REMOVED, definitionLevel);
		}

		public virtual void unregisterEventHandler(DefinitionLevelEventHandler definitionLevelEventHandler)
		{
			_eventHandlers.Remove(definitionLevelEventHandler);
		}

		protected internal void addLevelInternal(DefinitionLevel definitionLevel)
		{
			levels().Add(definitionLevel);
			attachLevel(definitionLevel);
		}

		/// <summary>
		/// Sets only the back-reference; the caller handles list membership.
		/// </summary>
		protected internal virtual void attachLevel(DefinitionLevel definitionLevel)
		{
			AbstractDefinitionLevel level = (AbstractDefinitionLevel) definitionLevel;
			level.Parent = this;
		}

		protected internal virtual IList createDefinitionLevelList()
		{
			return new ArrayList();
		}

		protected internal virtual void detachLevel(DefinitionLevel definitionLevel)
		{
			AbstractDefinitionLevel level = (AbstractDefinitionLevel) definitionLevel;
			level.Parent = null;
		}

		/// <summary>
		/// Collects children that are instances of levelClass, subclasses included, in list order.
		/// </summary>
		protected internal virtual IList getLevelsOfType(System.Type levelClass)
		{
			DefinitionLevelListIterator iterator = LevelListIterator;
			IList levels = createDefinitionLevelList();
			while( iterator.MoveNext() )
			{
				DefinitionLevel level = iterator.CurrentLevel();
				if( levelClass.IsInstanceOfType(level) )
				{
					levels.Add(level);
				}
			}
			return levels;
		}

		protected internal void insertLevelInternal(int index, DefinitionLevel definitionLevel)
		{
			levels().Insert(index, definitionLevel);
			attachLevel(definitionLevel);
		}

		/// <summary>
		/// Recursive: for each child it checks the child's descendants and the child's own
		/// Modified, and stops at the first true.
		/// </summary>
		protected internal virtual bool ModifiedChildrenStructure
		{
			get
			{
				DefinitionLevelListIterator iterator = LevelListIterator;
				while( iterator.MoveNext() )
				{
					AbstractDefinitionLevel level = (AbstractDefinitionLevel) iterator.Current;
					if( level.ModifiedChildrenStructure || level.Modified )
					{
						return true;
					}
				}
				return false;
			}
		
		}

		protected internal void removeLevelInternal(DefinitionLevel definitionLevel)
		{
			levels().Remove(definitionLevel);
			detachLevel(definitionLevel);
		}

		protected internal virtual DefinitionLevel Parent
		{
			set
			{
				_parentLevel = value;
			}

		}

		private void getPath(DefinitionLevel level, StringBuilder path)
		{
			if (level.ParentLevel != null)
			{
                getPath(level.ParentLevel, path);
				path.Append(PATH_DELIMITER);
				path.Append(level.Name);
			}
		}

		/// <summary>
		/// Looks up the handler method by name, with a DefinitionLevel parameter, through
		/// reflection and calls it on each registered handler in order; a failed lookup or a
		/// throwing handler surfaces as DrarovexException.
		/// </summary>
		private void invokeEventHandlers(string methodName, DefinitionLevel definitionLevel)
		{
			System.Type definitionLevelEventHandler = typeof(DefinitionLevelEventHandler);
			try
			{
				System.Reflection.MethodInfo method = definitionLevelEventHandler.GetMethod(methodName, new System.Type[]{ typeof(DefinitionLevel)});
				IEnumerator iterator = _eventHandlers.GetEnumerator();
				while( iterator.MoveNext() )
				{
					try
					{
						method.Invoke( iterator.Current, new object[]{definitionLevel} );
					}
					catch(System.Exception exc)
					{
						throw new DrarovexException(System.String.Format( StringResources.DefinitionLevel_ErrorInEventHandler, methodName), exc );
					}
				}
			}
			catch(System.Exception ex)
			{
				throw new DrarovexException(System.String.Format( StringResources.DefinitionLevel_InvalidMethod, methodName), ex );
			}
		}

		/// <summary>
		/// Walks up through the parents; the first flagged level makes this level read-only.
		/// </summary>
		private bool isReadOnlyStructure(AbstractDefinitionLevel level)
		{
			if (level._isReadOnly == true) {
				return true;
			}
			if (level.ParentLevel != null) {
				return isReadOnlyStructure((AbstractDefinitionLevel) level.ParentLevel);
			}
			return false;
		}

		/// <summary>
		/// Returns false as soon as this level or any ancestor has its flag off; it returns true
		/// only when every flag up to the root is on.
		/// </summary>
		private bool isRemovableStructure(AbstractDefinitionLevel level)
		{
			if (level._isRemovable == true)
			{
				if (level.ParentLevel != null)
				{
					return isRemovableStructure((AbstractDefinitionLevel) level.ParentLevel);
				}
				return true;
			}
			return false;
		}
	}
}
