/*
 * Exposes the direct Term children of a level by position, by count, through an iterator, and as
 * TopTerm, which is the first term. Each access rebuilds the list from getLevelsOfType.
 * checkMultimediaField is overridden to do nothing. The nested iterator can also walk a supplied
 * list, which the index level uses for its flattened terms.
 */
using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model {

	public abstract class AbstractPersistanceLevelWithTerms : AbstractPersistanceLevelWithFields {
		
		public override void  checkMultimediaField()
		{
		}

		protected internal AbstractPersistanceLevelWithTerms(SchemaTag schemaTag):this(schemaTag, null)
		{
		}
		
		protected internal AbstractPersistanceLevelWithTerms(SchemaTag schemaTag, PersistanceTag persistanceTag):base(schemaTag, persistanceTag)
		{
		}
		
		public virtual Term getTerm(int index)
		{
			return (Term) Terms[index];
		}

		public virtual int TermCount {
			get { return Terms.Count; }
		}

		public virtual TermListIterator TermListIterator {
			get { return new DefaultTermListIterator(this); }
		}

		/// <summary>
		/// TopTerm is position 0 of the direct terms, so a level with no terms fails as an
		/// out-of-range index.
		/// </summary>
		public virtual Term TopTerm {
			get { return getTerm(0); }
		}

		protected internal virtual IList Terms {
			get { return getLevelsOfType(typeof (Term)); }
		}

		internal protected class DefaultTermListIterator:DefaultDefinitionLevelListIterator, TermListIterator {
			private readonly AbstractPersistanceLevelWithTerms outerInstance;

		    internal protected DefaultTermListIterator(AbstractPersistanceLevelWithTerms outerInstance) : this(outerInstance, outerInstance.Terms)
			{
				this.outerInstance = outerInstance;
			}
			
			/// <summary>
			/// This overload lets callers iterate any term list, such as AllTerms, instead of only
			/// the direct Terms.
			/// </summary>
			internal protected DefaultTermListIterator(AbstractPersistanceLevelWithTerms outerInstance, IList termList):base(outerInstance, termList)
			{
				this.outerInstance = outerInstance;
			}

			public virtual Term CurrentTerm()
			{
				return (Term) CurrentLevel();
			}
		}
	}
}
