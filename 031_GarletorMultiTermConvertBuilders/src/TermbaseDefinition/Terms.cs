/*
 * Keeps an ordered list of Term objects plus a descriptive-field collection for the group; every
 * constructor starts both as fresh, empty collections.
 */
using System.Collections;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition {

	public class Terms {
		private ArrayList items;
		private DescriptiveFields fields;

		public Terms() {
			items = new ArrayList();
			fields = new DescriptiveFields();
		}

		/// <summary>
		/// A null source leaves both lists empty; otherwise each field is copied as a new
		/// DescriptiveField, then each Term is rebuilt with the Term copy constructor.
		/// </summary>
		public Terms(Terms other) {
			fields = new DescriptiveFields();
			items = new ArrayList();

			if (other == null) {
				return;
			}

			for (int i = 0; i < other.Fields.Count; i++) {
				fields.Add(new DescriptiveField(other.Fields[i]));
			}
			
			for (int i = 0; i < other.Count; i++) {
				items.Add(new Term(other[i]));
			}
		}

		public int Add(string value) {
			return items.Add(new Term(value));
		}

		/// <summary>
		/// Stores the given instance itself rather than a copy, so later edits to it show through
		/// this list; returns its position from ArrayList.Add.
		/// </summary>
		public int Add(Term term) {
			return items.Add(term);
		}

		public void Remove(Term term) {
			items.Remove(term);
		}

		public void RemoveAt(int index) {
			items.RemoveAt(index);
		}

		public IEnumerator GetEnumerator() {
			return items.GetEnumerator();
		}

		public int Count {
			get {
				return items.Count;
			}
		}

		public Term this[int index] {
			get {
				return  (Term)items[index];
			}
		}

		public DescriptiveFields Fields {
			get {
				return fields;
			}
			set {
				fields = value;
			}
		}
	}
}
