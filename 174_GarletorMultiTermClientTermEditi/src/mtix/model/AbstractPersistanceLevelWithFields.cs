/*
 * Gives a persistence level access to its Field children, both the direct ones and every Field
 * found anywhere beneath it. Direct fields come from getLevelsOfType filtered on Field. The full
 * set is gathered by readAllFields, which walks LevelListIterator and recurses into each child
 * that itself has fields, appending depth-first into one shared list. Counts, indexed access and
 * iterators rebuild these lists on every call, so nothing is cached between calls.
 * checkMultimediaField sets the multimedia flag only when the instance is also a MultimediaField.
 */
using System;
using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.definition;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model {

	public abstract class AbstractPersistanceLevelWithFields : AbstractMtixPersistanceLevel {
		
		public override void  checkMultimediaField()
		{
			if (this is MultimediaField)
			{
				((MultimediaField) this).setMultimediaFlag();
			}
		}

		protected internal AbstractPersistanceLevelWithFields(SchemaTag schemaTag):this(schemaTag, null)
		{
		}
		
		protected internal AbstractPersistanceLevelWithFields(SchemaTag schemaTag, PersistanceTag persistanceTag):base(schemaTag, persistanceTag)
		{
		}
		
		public virtual int AllFieldsCount {
			get { return AllFields.Count; }
		}

		public virtual FieldListIterator AllFieldsIterator {
			get { return new DefaultFieldListIterator(this, AllFields); }
		}

		/// <summary>
		/// The index counts direct Field children only, not the nested ones counted by
		/// AllFieldsCount.
		/// </summary>
		public virtual Field getField(int index)
		{
			return (Field) Fields[index];
		}

		/// <summary>
		/// Searches direct fields only, because it walks FieldListIterator rather than
		/// AllFieldsIterator.
		/// </summary>
		public virtual Field getFieldByName(String name)
		{
			return (Field) getLevelByName(FieldListIterator, name);
		}

		public virtual int FieldCount {
			get { return Fields.Count; }
		}

		public virtual FieldListIterator FieldListIterator {
			get { return new DefaultFieldListIterator(this); }
		}

		protected internal virtual IList AllFields
		{
		    get
			{
				IList allFields = new ArrayList();
				readAllFields(allFields);
				return allFields;
			}
		}

		protected internal virtual IList Fields {
			get { return getLevelsOfType(typeof (Field)); }
		}

		protected internal virtual void readAllFields(IList allFields)
		{
			DefinitionLevelListIterator it = LevelListIterator;
			while (it.MoveNext())
			{
				PersistanceLevel persistanceLevel = (PersistanceLevel) it.CurrentLevel();
				
				// A child that is both a Field and a level with fields is added first, and then
				// its own nested fields follow it.
				if (persistanceLevel is Field)
				{
					allFields.Add(persistanceLevel);
				}
				
				if (persistanceLevel is AbstractPersistanceLevelWithFields)
				{
					AbstractPersistanceLevelWithFields levelWithFields = (AbstractPersistanceLevelWithFields) persistanceLevel;
					levelWithFields.readAllFields(allFields);
				}
			}
		}
		
		/// <summary>
		/// Iterates a given list of fields. The one-argument constructor uses the direct Fields,
		/// and AllFieldsIterator passes the flattened list.
		/// </summary>
		internal protected class DefaultFieldListIterator:DefaultDefinitionLevelListIterator, FieldListIterator {
			private readonly AbstractPersistanceLevelWithFields outerInstance;

		    internal protected DefaultFieldListIterator(AbstractPersistanceLevelWithFields outerInstance) : this(outerInstance, outerInstance.Fields)
			{
				this.outerInstance = outerInstance;
			}
			
			internal protected DefaultFieldListIterator(AbstractPersistanceLevelWithFields outerInstance, IList fields):base(outerInstance, fields)
			{
				this.outerInstance = outerInstance;
			}

			public virtual Field CurrentField()
			{
				return (Field) CurrentLevel();
			}
		}
	}
}
