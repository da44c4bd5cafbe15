/*
 * Keeps an ordered list of Index objects in an ArrayList, found by position or by label, with a
 * copy constructor that builds a fresh Index for each entry of another collection.
 */
using System.Collections;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition {

	public class Indexes {
		private ArrayList items;

		public Indexes() {
			items = new ArrayList();
		}

		/// <summary>
		/// A null source gives an empty collection; otherwise each entry is rebuilt through the
		/// Index copy constructor.
		/// </summary>
		public Indexes(Indexes other) {
			items = new ArrayList();

			if (other == null) {
				return;
			}

			for (int i = 0; i < other.Count; i++) {
				items.Add(new Index(other[i]));
			}
		}

		public int Add(string label, string locale) {
			return items.Add(new Index(label, locale));
		}

		public int Add(Index index) {
			return items.Add(index);
		}

		public void Remove(Index index) {
			items.Remove(index);
		}

		public void RemoveAt(int index) {
			items.RemoveAt(index);
		}

		public void Clear() {
			items.Clear();
		}

		public IEnumerator GetEnumerator() {
			return items.GetEnumerator();
		}

		public int Count {
			get {
				return items.Count;
			}
		}

		public Index this[int index] {
			get {
				return  (Index)items[index];
			}
		}

		/// <summary>
		/// Scans in order and returns the first Index whose Label matches exactly (case-sensitive,
		/// ordinal), or null when none does.
		/// </summary>
		public Index this[string label] {
			get {
				for (int i = 0; i < items.Count; i++) {
					Index index = (Index)items[i];

					if (index.Label == label) {
						return index;
					}
				}

				return null;
			}
		}
	}
}
