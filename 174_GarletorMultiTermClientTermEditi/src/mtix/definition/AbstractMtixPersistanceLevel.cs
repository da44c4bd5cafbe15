/*
 * Extends the generic persistence level with MTIX entry rules taken from the owning
 * MtixDefinition, whose FullForm, EntryLevelWrite and ChangeEntryClass flags steer which children
 * are required and who may write the root. Adding a child also adds that child's required
 * sub-levels, and when the child is itself one of these levels the same step repeats one level
 * further down. AvailableLevels lists writable indexes first, then other editable fields, and
 * leaves out history and entry class levels. updateHistoryInfo creates or refreshes history
 * records on changed levels and then passes the same info down to every child.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data;
using Garletor.MultiTerm.Client.TermEditing.mtix.constants;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.definition
{
	public abstract class AbstractMtixPersistanceLevel : AbstractPersistanceLevel
	{
		/// <summary>
		/// Chains to the two-argument constructor with no persistence tag.
		/// </summary>
		public AbstractMtixPersistanceLevel(SchemaTag schemaTag): this(schemaTag, null)
		{
		}

		public AbstractMtixPersistanceLevel(SchemaTag schemaTag, PersistanceTag persistanceTag): base(schemaTag, persistanceTag)
		{
		}

		#region overrides

		/// <summary>
		/// The base add runs first, then required sub-levels are filled in; the argument must be a
		/// PersistanceLevel or the cast throws InvalidCastException.
		/// </summary>
		public override void addLevel(DefinitionLevel definitionLevel)
		{
			base.addLevel(definitionLevel);
			addRequiredChildren((PersistanceLevel)definitionLevel);
		}

		/// <summary>
		/// Example: base levels [Note, IndexEN, History, IndexDE] with only IndexDE writable and
		/// Note editable give [IndexDE, Note]; IndexEN and History are dropped, not moved to the
		/// end.
		/// </summary>
		public override System.Collections.IList AvailableLevels
		{
			get 
			{
				System.Collections.IList sortedAvailableLevels  = new System.Collections.ArrayList();
				System.Collections.IList availableLevels  = base.AvailableLevels;

				addIndexes(sortedAvailableLevels, availableLevels);
				addNonIndexes(sortedAvailableLevels, availableLevels);

				return sortedAvailableLevels;
			}
		}

		/// <summary>
		/// Reports only this level's own value change through ModifiedValue.
		/// </summary>
		public override bool Modified
		{
			get 
			{
				return ModifiedValue;
			}
		}

		public override string Value 
		{
			get 
			{
				return base.Value;
			}
			set 
			{
				// Checked before the base assignment, so a refused write leaves the stored value
				// unchanged.
				verifyRootLevelRights(ParentLevel);

				base.Value = value;
			}
		}
		public override void updateHistoryInfo(HistoryInfo info)
		{
			// An entry level also counts as changed when its Modified property is true.
			bool changedValuesAfterHistoryAddedToObject = ModifiedValue || (this is EntryLevel && Modified);

			if(SchemaTag.KeepHistory && changedValuesAfterHistoryAddedToObject)
			{
				//index object maintains its own history object
				System.Collections.IList historyLevels = getLevelsOfType(typeof(History));

				// On the first recorded change both records are created; if either history schema
				// tag is missing, neither record is added.
				if(historyLevels.Count.Equals(0))
				{
					History origin = createHistoryField(HistoryType.ORIGINATION);
					History modify = createHistoryField(HistoryType.MODIFICATION);

					if((origin != null) && (modify != null))
					{
						addLevel(origin);
						addLevel(modify);

						origin.HistoryInfo = info;
						modify.HistoryInfo = info;
					}
				}
				else
				{
					// Later changes refresh only the modification record, so the origination
					// record keeps the info from the first change.
					History modify = getModificationHistoryField(historyLevels);

					if(modify != null)
					{
						modify.HistoryInfo = info;
					}
				}
			}

			// Runs whether or not this level recorded history, so every descendant gets the chance
			// to record its own.
			updateChildrenHistoryInfo(info);
		}

		#endregion overrides

		#region implementations

		protected internal  override bool isMandatoryLevel(PersistanceLevel persistanceLevel)
		{
			// History levels always count as mandatory, whatever their schema says.
			if(persistanceLevel is History)
			{
				return true;
			}
			return base.isMandatoryLevel(persistanceLevel);
		}

		protected internal virtual bool isRequiredLevel(PersistanceLevel level)
		{
			// In full form every available child is required; otherwise only children whose schema
			// tag is mandatory.
			return MtixOwnerDefinition.FullForm || level.SchemaTag.Mandatory;
		}

		protected internal virtual void verifyRootLevelRights(DefinitionLevel level)
		{
			// Throws only when the given level is the root and the definition grants neither
			// entry-level write nor entry-class change.
			if(level == OwnerDefinition.RootLevel && !MtixOwnerDefinition.EntryLevelWrite && !MtixOwnerDefinition.ChangeEntryClass)
			{
				throw new DrarovexException(StringResources.MtixPersistanceLevel_1);
			}
		}

		public override bool TermLevel
		{
			get 
			{
				if(this is Term)
				{
					return true;
				}
				return false;
			}
		}

		public override bool IndexLevel 
		{
			get 
			{
				if(this is Index)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// A null result from getLevelsOfType yields zero.
		/// </summary>
		public override int childrenIndexCount()
		{
			System.Collections.IList indexList = getLevelsOfType(typeof(Index));

			if(indexList != null)
			{
				return indexList.Count;
			}

			return 0;
		}
		/// <summary>
		/// True as soon as any child index holds at least one term with a non-empty value.
		/// </summary>
		protected internal override bool hasMinimumTermLevels()
		{
			System.Collections.IList indexList = getLevelsOfType(typeof(Index));

			foreach(Index index in indexList)
			{
				if(hasNonEmptyTerm(index))
				{
					return true;
				}
			}
			return false;
		}

		/** Indicates that an index does not contain a non empty term
		 * Therefore the index need not be created when the entry is added to the MultiTerm Server database.
		 */
		public override bool areAllEmptyTerms()
		{
			DefinitionLevel parent = ParentLevel;

			// Looks at the parent index rather than this level; a parent that is not an Index
			// always gives false.
			if(parent is Index && !hasNonEmptyTerm((Index)parent))
			{
				return true;
			}

			return false;
		}

		private bool hasNonEmptyTerm(Index indexLevel)
		{
			System.Collections.IList termLevelList = indexLevel.getLevelsOfType(typeof(Term));

			foreach(Term term in termLevelList)
			{
				// A term whose Value getter throws DrarovexException is treated as empty and the
				// loop moves on.
				try
				{
					if(term.Value != null && !term.Value.Equals(""))
					{
						return true;
					}
				}
				catch(DrarovexException){}
			}
			return false;
		}

		private void addIndexes(System.Collections.IList sortedLevels, System.Collections.IList availableLevels )
		{
			// Throws InvalidCastException if the owner definition is not a MtixDefinition.
			MtixDefinition mtixOwnerDefinition = (MtixDefinition)OwnerDefinition;
            
			foreach(DefinitionLevel definitionLevel in availableLevels)
			{
				if(definitionLevel is Index)
				{
					Index index = (Index)definitionLevel;

					if(mtixOwnerDefinition.isWritableIndex(index))
					{
						sortedLevels.Add(index);
					}
				}
			}
		}

		private void addNonIndexes(System.Collections.IList sortedLevels, System.Collections.IList availableLevels)
		{
			foreach(PersistanceLevel persistanceLevel in availableLevels)
			{
				// Each available level is cast to PersistanceLevel by the loop, and only editable
				// ones are kept.
				if( (!(persistanceLevel is Index)) &&
					(!(persistanceLevel is History)) &&
					(!(persistanceLevel is EntryClass)) &&
					persistanceLevel.SchemaTag.Editable)
				{
					sortedLevels.Add(persistanceLevel);
				}
			}
		}

		private void addRequiredChildren(PersistanceLevel level)
		{
			// Walks the levels the child could hold, not the ones it already holds.
			DefinitionLevelListIterator iterator = level.AvailableLevelListIterator;

			while (iterator.MoveNext())
			{
				PersistanceLevel currentLevel = (PersistanceLevel)iterator.CurrentLevel();

				if(isRequiredLevel(currentLevel))
				{
					level.addLevel(currentLevel);
				}
			}
		}

		/// <summary>
		/// Returns null when the schema has no history child tag of this type; otherwise the level
		/// is created with no persistence tag.
		/// </summary>
		private History createHistoryField(HistoryType type)
		{
			HistorySchemaTag historySchemaTag = getHistoryChildSchemaTag(type);

			if(historySchemaTag == null)
			{
				return null;
			}

			return (History)historySchemaTag.createPersistanceLevel(null);
		}

		/// <summary>
		/// The first schema child whose history type matches wins.
		/// </summary>
		private HistorySchemaTag getHistoryChildSchemaTag(HistoryType type)
		{
			System.Collections.IList schemaTagChildren = SchemaTag.Children;

			foreach(SchemaTag tag in schemaTagChildren)
			{
				if(tag is HistorySchemaTag)
				{
					HistorySchemaTag historySchemaTag = (HistorySchemaTag)tag;
					if(historySchemaTag.HistoryType.Equals(type))
					{
						return (HistorySchemaTag)tag;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first modification record found, or null if none exists.
		/// </summary>
		private History getModificationHistoryField(System.Collections.IList historyFields)
		{
			foreach(History historyElement in historyFields)
			{
				if(historyElement.HistoryType.Equals(HistoryType.MODIFICATION))
				{
					return historyElement;
				}
			}
			return null;
		}

		#endregion implementations 
		#region properties

		private MtixDefinition MtixOwnerDefinition
		{
			get 
			{
				return (MtixDefinition)OwnerDefinition;
			}
		}

		#endregion properties

		#region methods

		/// <summary>
		/// Each child's own updateHistoryInfo recurses further, so one call reaches the whole
		/// subtree.
		/// </summary>
		private void updateChildrenHistoryInfo(HistoryInfo info)
		{
			DefinitionLevelListIterator iterator = LevelListIterator;
			while (iterator.MoveNext())
			{
				PersistanceLevel level = (PersistanceLevel)iterator.Current;
				level.updateHistoryInfo(info);
			}
		}
		#endregion methods
	}
}
