/*
 * Adds Index children, and terms gathered across those indexes, to a level that already has terms
 * and fields. AllTerms walks the direct Index children in order and concatenates each index's
 * Terms into a new list. AllTermsCount and AllTermsIterator therefore reflect a flattened list
 * that is rebuilt on every call. checkMultimediaField is overridden to do nothing, so the
 * field-level multimedia check does not run here.
 */
using System;
using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model {

	public abstract class AbstractPersistanceLevelWithIndexes : AbstractPersistanceLevelWithTerms {
		
		public override void  checkMultimediaField()
		{
		}

		protected internal AbstractPersistanceLevelWithIndexes(SchemaTag schemaTag):this(schemaTag, null)
		{
		}
		
		protected internal AbstractPersistanceLevelWithIndexes(SchemaTag schemaTag, Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag persistanceTag):base(schemaTag, persistanceTag)
		{
		}
		
		public virtual int AllTermsCount {
			get { return AllTerms.Count; }
		}

		public virtual TermListIterator AllTermsIterator {
			get { return new DefaultTermListIterator(this, AllTerms); }
		}

		/// <summary>
		/// The position counts only direct Index children, in the order that getLevelsOfType
		/// returns them.
		/// </summary>
		public virtual Index getIndex(int index)
		{
			return (Index) Indexes[index];
		}

		public virtual Index getIndexByName(String name)
		{
			// Matches by name among the direct indexes, as yielded by IndexListIterator.
			return (Index) getLevelByName(IndexListIterator, name);
		}

	    public virtual int IndexCount {
			get { return Indexes.Count; }
		}

		public virtual IndexListIterator IndexListIterator {
			get { return new DefaultIndexListIterator(this); }
		}

		protected internal virtual IList AllTerms
		{
		    get
			{
				ArrayList terms = new ArrayList();
				IndexListIterator it = IndexListIterator;
				while (it.MoveNext())
				{
					Index index = it.CurrentIndex();
					// Terms keep index order, so all terms of the first index come before those of
					// the second.
					terms.AddRange(index.Terms);
				}
				return terms;
			}
		}

		/// <summary>
		/// Private, but the nested DefaultIndexListIterator reads it through its outer instance to
		/// choose what it iterates.
		/// </summary>
		private IList Indexes {
			get { return getLevelsOfType(typeof (Index)); }
		}

		internal protected class DefaultIndexListIterator:DefaultDefinitionLevelListIterator, IndexListIterator {
			private readonly AbstractPersistanceLevelWithIndexes outerInstance;

		    internal protected DefaultIndexListIterator(AbstractPersistanceLevelWithIndexes outerInstance) : base(outerInstance, outerInstance.Indexes)
			{
				this.outerInstance = outerInstance;
			}

			public virtual Index CurrentIndex()
			{
				return (Index) CurrentLevel();
			}
		}
	}
}
