namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance
{
	using IList = System.Collections.IList;
	using ArrayList = System.Collections.ArrayList;
	using IEnumerator = System.Collections.IEnumerator;
	using TextWriter = System.IO.TextWriter;
	using AbstractDefinitionLevel = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.AbstractDefinitionLevel;
	using Definition = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.Definition;
	using DefinitionLevel = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.DefinitionLevel;
	using DefinitionLevelListIterator = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.DefinitionLevelListIterator;
	using EmptyMandatoryLevelException = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.EmptyMandatoryLevelException;
	using MandatoryLevelDeleteException = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.MandatoryLevelDeleteException;
	using NoTermLevelsException = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.NoTermLevelsException;
	using ReadOnlyException = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.ReadOnlyException;
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using DrarovexException = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception.DrarovexException;
	using EditorConfigurationManager = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util.EditorConfigurationManager;
	using StringHelper = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util.StringHelper;

	/// <summary> Base class of all levels.
	/// 
	/// </summary>
	public abstract class AbstractPersistanceLevel:AbstractDefinitionLevel, PersistanceLevel
	{
		/// <summary> Determines if this level is a TermLevel. 
		/// 
		/// </summary>
		/// <returns> True if the level is the top-level term level; otherwise,
		/// it returns false.
		/// </returns>
		public abstract bool TermLevel{get;}

		public abstract void  checkMultimediaField();
		
		protected internal abstract bool hasMinimumTermLevels();
		public abstract bool areAllEmptyTerms();

		/// <returns> True if the index level is the top-level index level; otherwise it returns false.
		/// </returns>
		public abstract bool IndexLevel{get;}
		public abstract int childrenIndexCount();

		private const System.String HISTORY_TAG_NAME = "History";

		private bool _modifiedValue;
		private System.String _originalValue;
		private PersistanceTag _persistanceTag;
		private SchemaTag _schemaTag;

		/// <summary>
		/// Factory method to create an persistanceLevel from a persistanceTag.
		/// </summary>
		/// <param name="persistanceTag">the persistance DefaultPersistanceTag of the persistanceLevel</param>
		public static PersistanceLevel createPersistanceLevelFromSchema(PersistanceTag persistanceTag)
		{
			return persistanceTag.SchemaTag.createPersistanceLevel(persistanceTag);
		}
		
		/// <summary> Constructs an AbstractPersistanceLevel based on the SchemaTag.
		/// 
		/// </summary>
		/// <param name="schemaTag">Schema for the PersistanceLevel
		/// </param>
		protected internal AbstractPersistanceLevel(SchemaTag schemaTag):this(schemaTag, null)
		{
		}
		
		protected internal AbstractPersistanceLevel(SchemaTag schemaTag, PersistanceTag persistanceTag)
		{
			_schemaTag = schemaTag;
			_persistanceTag = persistanceTag;
		}


        /// <summary>
		/// Adds the DefinitionLevel to the definition level hierarchy.
		/// </summary>
		/// <param name="definitionLevel">definitionLevel to add</param>
		public override void  addLevel(DefinitionLevel definitionLevel)
		{
            var persistanceLevel = (PersistanceLevel) definitionLevel;
			base.addLevel(persistanceLevel);
			addLevelInternal(persistanceLevel);
		}
		
		// Implements PersistanceLevel.getAvailableLevel(int)
		public virtual PersistanceLevel getAvailableLevel(int index)
		{
			return (PersistanceLevel) AvailableLevels[index];
		}
		
		// Implements PersistanceLevel.getAvailableLevels()
		public virtual DefinitionLevelListIterator AvailableLevelListIterator
		{
			get
			{
				return new AbstractDefinitionLevel.DefaultDefinitionLevelListIterator(this, AvailableLevels);
			}			
		}

		public virtual IList AvailableLevels
		{
			get
			{
                System.Collections.IList availableSchemaTags = SchemaTag.Children;
				System.Collections.IEnumerator iAvailableSchemaTags = availableSchemaTags.GetEnumerator();
				IList result = new ArrayList();
				while (iAvailableSchemaTags.MoveNext())
				{
					var availableSchemaTag = (SchemaTag) iAvailableSchemaTags.Current;
					// A schema tag is offered when it may repeat, or when no child of its type
					// exists yet; a single-use tag that is already present is left out.
					if ((availableSchemaTag.Multiple && !availableSchemaTag.appearOnce()) || !isSchemaTagExists(availableSchemaTag))
                    {
						// The offered level has no persistance tag yet; one is created on first
						// access to PersistanceTag, once the level has a parent.
						result.Add(availableSchemaTag.createPersistanceLevel(null));
                    }
				}
				return result;
			}
			
		}

		/// <seealso cref="Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceLevel.GlobalId">
		/// </seealso>
		public override int GlobalId
		{
			get
			{
				// Only valid once a persistance tag exists; a level built from the schema alone
				// throws here until PersistanceTag has been read.
				return _persistanceTag.GlobalId;
			}			
		}

		/// <summary>
		/// Gets the original value of the level.
		/// </summary>
		public virtual System.String OriginalValue
		{
			get
			{
				return _originalValue;
			}			
		}

		/// <summary> Gets the PersistanceTag of the level that represents the field which stores level's value.
		/// 
		/// </summary>
		/// <returns> A PersistanceTag of the level.
		/// </returns>
		public virtual PersistanceTag PersistanceTag
		{
			get
			{
				// The tag is created lazily from the parent's root, so the level must already be
				// attached to a parent before this is read.
				if (_persistanceTag == null)
				{
					var parentDefinitionLevel = (PersistanceLevel) ParentLevel;
					_persistanceTag = SchemaTag.createPersistanceTag(parentDefinitionLevel.PersistanceTag.PersistanceRoot);
				}
				return _persistanceTag;
			}			
		}

		/// <summary> Gets the SchemaTag of the DefinitionLevel.
		/// 
		/// </summary>
		/// <returns> The SchemaTag of the DefinitionLevel.
		/// </returns>
		public virtual SchemaTag SchemaTag
		{
			get
			{
				return _schemaTag;
			}			
		}

		// Implements PersistanceTag.getValue()
		public virtual System.String Value
		{
			get
			{
				return _persistanceTag.Value;
			}

			set 
			{
				// Both the level and its schema can forbid edits; either one blocks the write.
				if (ReadOnly)
				{
					throw new ReadOnlyException();
				}

				if (SchemaTag.ReadOnly)
				{
					throw new ReadOnlyException();
				}

				// Only the first edit captures the original value, so repeated edits still compare
				// against the value that was loaded.
				if (_originalValue == null)
				{
					_originalValue = _persistanceTag.Value;
				}

				_persistanceTag.Value = value;
				_modifiedValue = true;
			}
		}
		
		/// <summary> Inserts a PersistanceLevel to the definition level hierarchy, to the level before the one with 
		/// specified index.
		/// 
		/// </summary>
		/// <param name="index">the level index to insert the persistanceLevel before
		/// </param>
		/// <param name="persistanceLevel">persistanceLevel to insert
		/// </param>
		public override void  insertLevel(int index, DefinitionLevel persistanceLevel)
		{
			base.insertLevel(index, persistanceLevel);
			insertLevelInternal(index, (PersistanceLevel) persistanceLevel);
		}
		
		// Implements DefinitionLevel.isModified(int)
		public override bool Modified
		{
			get
			{
				return base.Modified || ModifiedValue;
			}			
		}
		
		// Determines if the data field of this PersistanceLevel is modified.
		public virtual bool ModifiedValue
		{
			get
			{
				return _modifiedValue;
			}
			
		}
		
		// Implments DefinitionLevel.moveLevel(int, DefinitionLevel)
		public override void  moveLevel(int index, DefinitionLevel definitionLevel)
		{
			// The reference tag is looked up before the base move, because the move changes which
			// level sits at the index; -1 means append at the end.
			PersistanceTag refChild = index != - 1?((PersistanceLevel) getLevel(index)).PersistanceTag:null;
			
			// modify the abstract level hierarchy (non-persistance part)
			base.moveLevel(index, definitionLevel);
			
			// now modify the persistance XML hierarchy
			var newLevel = (PersistanceLevel) definitionLevel;
			PersistanceTag childDefinitionTag = newLevel.PersistanceTag;
			_persistanceTag.moveChild(childDefinitionTag, refChild);
		}
		
		// Implments DefinitionLevel.moveLevelDown(int, DefinitionLevel)
		public override void  moveLevelDown(int index, DefinitionLevel definitionLevel)
		{
			// The reference is the level after the index, so the moved tag ends up after the level
			// at the index; -1 appends.
			PersistanceTag refChild = index != - 1?((PersistanceLevel) getLevel(index + 1)).PersistanceTag:null;
			
			// modify the abstract level hierarchy (non-persistance part)
			base.moveLevel(index, definitionLevel);
			
			// now modify the persistance XML hierarchy
			var newLevel = (PersistanceLevel) definitionLevel;
			PersistanceTag childDefinitionTag = newLevel.PersistanceTag;
			_persistanceTag.moveChild(childDefinitionTag, refChild);
		}
		
		// Implements PersistanceLevel.read(Definition)
		public override bool read(Definition definition)
		{
			// A tag that fails to read makes the whole level invalid, and the caller drops it.
			if (!PersistanceTag.read())
			{
				return false;
			}
			
			IList children = _persistanceTag.Children;
			if (children != null)
			{
                System.Collections.IList invalidPersistanceTags = new ArrayList();
                System.Collections.IEnumerator iChildren = children.GetEnumerator();
				while (iChildren.MoveNext())
				{
					var childPersistanceTag = (PersistanceTag) iChildren.Current;
					PersistanceLevel childPersistanceLevel = createPersistanceLevelFromSchema(childPersistanceTag);
					if (!childPersistanceLevel.read(definition))
					{
						// Invalid children are collected and erased after the loop so the child
						// list is not changed while it is walked.
						invalidPersistanceTags.Add(childPersistanceTag);
					}
					else
					{ 
						checkMultimediaField();
						// Only the abstract hierarchy is updated here; the tag is already a child
						// in the XML, so it is not appended again.
						base.addLevelInternal(childPersistanceLevel);
					}
				}

                handleInvalidPersistanceTags(_persistanceTag, invalidPersistanceTags);
			}
			return base.read(definition);
		}
		
		/// <summary> Removes a DefinitionLevel from the definition level hierarchy.
		/// 
		/// </summary>
		/// <param name="definitionLevel">definitionLevel to remove
		/// </param>
		public override void  removeLevel(DefinitionLevel definitionLevel)
		{
			var persistanceLevel = (PersistanceLevel) definitionLevel;
			// The check runs before any removal, so a refused delete leaves both hierarchies
			// unchanged.
			removeMandatoryLevelCheck(persistanceLevel);
			base.removeLevel(persistanceLevel);
			removeLevelInternal(persistanceLevel);
		}
		
		// Implements PersistanceLevel.save(TextWriter)
		public override void  save(TextWriter writer)
		{
			// Validation runs before anything is written, and checkMandatoryLevels may remove
			// empty levels from the XML before it is saved.
			if (!hasMinimumTermLevels())
			{
				throw new NoTermLevelsException();
			}
			
			checkMandatoryLevels();
			PersistanceTag rootTag = PersistanceTag;
			rootTag.save(writer);
		}
		
		// used for debugging purposes
		public override System.String ToString()
		{
			return PersistanceTag.ToString();
		}
		
		public virtual void  setChildrenReadOnly()
		{
			ChildrenReadOnlyInternal = _persistanceTag;
		}
		
		public virtual PersistanceTag ChildrenReadOnlyInternal
		{
			set
			{
				IList children = value.ChildrenShallow;
				if (children != null)
				{
                    System.Collections.IEnumerator iChildren = children.GetEnumerator();
					while (iChildren.MoveNext())
					{
						var child = (PersistanceTag) iChildren.Current;
						child.ReadOnly = true;
						// Recursion marks the whole subtree read-only, not just the direct
						// children.
						ChildrenReadOnlyInternal = child;
					}
				}
			}			
		}

		/// <returns> total count of non empty child tags which share the same SchemaTag type as the parameter childPersistanceLevel
		/// </returns>
		public virtual int getSameNonEmptyChildLevelCount(PersistanceLevel childPersistanceLevel)
		{
			return getSameChildLevelCountInternal(childPersistanceLevel, true);
		}

		/// <returns> total count of child tags which share the same SchemaTag type as the parameter childPersistanceLevel
		/// </returns>
		public virtual int getSameChildLevelCount(PersistanceLevel childPersistanceLevel)
		{
			return getSameChildLevelCountInternal(childPersistanceLevel, false);
		}

		private int getSameChildLevelCountInternal(PersistanceLevel childPersistanceLevel, bool checkEmpty)
		{
			int count = 0;
			IList children = _persistanceTag.ChildrenShallow;
			if (children != null)
			{
				System.Collections.IEnumerator iChildren = children.GetEnumerator();
				while (iChildren.MoveNext())
				{
					PersistanceTag persistanceTag = (PersistanceTag) iChildren.Current;
					try
					{
						// A match needs the same tag class and the same DisplayName, which is the
						// "type" attribute of the value element.
						if (childPersistanceLevel.PersistanceTag.GetType().IsInstanceOfType(persistanceTag) &&
							childPersistanceLevel.PersistanceTag.DisplayName.Equals(persistanceTag.DisplayName))
						{
							if (checkEmpty)
							{
								if (!(StringHelper.isEmpty(persistanceTag.Value) || persistanceTag.Value == null || persistanceTag.Value == ""))
								{
									count++;
								}
							}
							else
							{
								count++;
							}
						}
					}
					catch (System.Exception)
					{
					}
				}
			}

			return count;
		}
		
		/// <summary>
		/// Adds a the <code>PersistanceTag</code> of a PersistanceLevel to the data container DefaultPersistanceTag.
		/// </summary>
		protected internal void  addLevelInternal(PersistanceLevel level)
		{
			PersistanceTag persistanceTag = level.PersistanceTag;
			_persistanceTag.addChild(persistanceTag);
		}
		
		/// <summary>
		/// Checks the mandatory levels of this level and its children, removing empty levels
		/// that may be dropped and throwing for empty mandatory levels that must stay.
		/// </summary>
		protected internal virtual void  checkMandatoryLevels()
		{
			PersistanceTag fieldTag = PersistanceTag;
			SchemaTag schemaTag = SchemaTag;
			var parent = (PersistanceLevel) ParentLevel;
			bool removeLevel = false;
			// mark for deletion if level is empty and not mandatory
			if (schemaTag.Editable && StringHelper.isEmpty(fieldTag.Value))
			{
				if (schemaTag.Mandatory)
				{
					// Only delete mandatory levels if there are sufficient levels of same type left
					bool deleteLevel = true;

					if (TermLevel)
					{
						// An empty mandatory term is rejected when its parent is mandatory and
						// every term is empty; otherwise it may be dropped.
						if (parent.SchemaTag.Mandatory && areAllEmptyTerms())
						{
							deleteLevel = true;
						}
						else
						{
							deleteLevel = false;
						}
					}
					else if (parent.getSameNonEmptyChildLevelCount(this) < 1)
					{
                        deleteLevel =   true;
					}
					else
					{
                        deleteLevel = false;
					}

					if (!deleteLevel)
					{
						// A droppable empty mandatory level is still rejected unless empty fields
						// are permitted, it has no schema children, or all of its non-history
						// children are empty.
						if (EditorConfigurationManager.PermitEmptyFields || schemaTag.Children.Count == 0 || areEmptyChildren())
						{
							removeLevel = true;
						}
						else
						{
							throw new EmptyMandatoryLevelException(Path);
						}
					}
					else
					{
						throw new EmptyMandatoryLevelException(Path);
					}
				}
				else
				{
					removeLevel = true;
				}
			}
			
			// A removed level skips the child check, because its subtree is no longer saved.
			if (removeLevel)
			{
				((AbstractPersistanceLevel) parent).removeLevelInternal(this);
			}
			else
			{
				checkMandatoryChildrenLevels();
			}
		}
		
		// Checks if removing the level can cause any problem, for example, if the level
		// is a AbstractMandatoryTermDataLevel
		protected internal virtual void  removeMandatoryLevelCheck(PersistanceLevel persistanceLevel)
		{
			PersistanceTag persistanceTag = persistanceLevel.PersistanceTag;
			var schemaTag = persistanceLevel.SchemaTag;
			var parent = (PersistanceLevel) persistanceLevel.ParentLevel;
			// Deleting is refused when this is the last editable mandatory child of its type; two
			// or more of the same type may lose one.
			if (schemaTag.Editable && schemaTag.Mandatory && parent.getSameChildLevelCount(persistanceLevel) <= 1)
			{
				throw new MandatoryLevelDeleteException();
			}
		}

		protected internal virtual void  handleInvalidPersistanceTags(PersistanceTag parentTag, System.Collections.IList invalidPersistanceTags)
		{
			var parent = (DefaultPersistanceTag) parentTag;
			System.Collections.IEnumerator iPersistanceTag = invalidPersistanceTags.GetEnumerator();
			while (iPersistanceTag.MoveNext())
			{
				var persistanceTag = (DefaultPersistanceTag) iPersistanceTag.Current;
				parent.eraseChild(persistanceTag);
			}
		}
		
		/// <summary>
		/// Inserts the <code>PersistanceTag</code> of a PersistanceLevel to the data container.
		/// </summary>
		protected internal void  insertLevelInternal(int index, PersistanceLevel persistanceLevel)
		{
			var refLevel = (PersistanceLevel) getLevel(index + 1);
			_persistanceTag.insertChild(persistanceLevel.PersistanceTag, refLevel.PersistanceTag);
		}
		
		protected internal virtual bool isMandatoryLevel(PersistanceLevel persistanceLevel)
		{
			// A level is mandatory when it is the only one of its type and its schema marks it
			// mandatory.
			return getLevelsOfType(persistanceLevel.GetType()).Count == 1 && persistanceLevel.SchemaTag.Mandatory;
		}
		
		// Determines if a persistanceTag has an editable persistance field tag with empty value.
		protected internal virtual bool isMandatoryValueEmpty(PersistanceTag tag)
		{
			SchemaTag schemaTag = SchemaTag;
			return schemaTag.Editable && StringHelper.isEmpty(tag.Value);
		}

		// Determines if a persistanceTag has a mandatory persistance field tag with empty value.
		protected internal virtual bool isNonMandatoryValueEmpty(PersistanceTag tag)
		{
			SchemaTag schemaTag = SchemaTag;
			return schemaTag.Mandatory && schemaTag.Editable && StringHelper.isEmpty(tag.Value);
		}
		
		/// <summary>
		/// Remove the <code>PersistanceTag</code> of a PersistanceLevel from the data container.
		/// </summary>
		protected internal void  removeLevelInternal(PersistanceLevel persistanceLevel)
		{
			PersistanceTag persistanceTag = persistanceLevel.PersistanceTag;
			_persistanceTag.removeChild(persistanceTag);
		}
		
		private void  checkMandatoryChildrenLevels()
		{
			DefinitionLevelListIterator it = LevelListIterator;
			while (it.MoveNext())
			{
				var childLevel = (AbstractPersistanceLevel) it.Current;
				childLevel.checkMandatoryLevels();
			}
		}
		
		private bool isSchemaTagExists(SchemaTag schemaTag)
		{
			DefinitionLevelListIterator it = LevelListIterator;
			while (it.MoveNext())
			{
				var childLevel = (PersistanceLevel) it.CurrentLevel();
				if (childLevel.SchemaTag.Equals(schemaTag))
				{
					return true;
				}
			}
			return false;
		}
		
		private bool areEmptyChildren()
		{
			DefinitionLevelListIterator it = LevelListIterator;

			while (it.MoveNext())
			{
                AbstractPersistanceLevel childLevel = (AbstractPersistanceLevel)it.Current;

                if (
                    childLevel.Name.IndexOf(HISTORY_TAG_NAME, System.StringComparison.Ordinal) < 0 && !(StringHelper.isEmpty(childLevel.PersistanceTag.Value) || childLevel.PersistanceTag.Value == null || childLevel.PersistanceTag.Value == "")
                )
				{
					return false;
				}
			}

			return true;
		}
	}
}
