/*
 * Holds a term's text, its descriptive fields and a history record; the default text is an empty
 * string, not null.
 */
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition {
	public class Term {
		private string termValue;
		private DescriptiveFields fields;
		
		private HistoryFields _History = new HistoryFields();

		public Term() {
			termValue = "";
			fields = new DescriptiveFields();
		}

		public Term(string termValue) {
			this.termValue = termValue;
			fields = new DescriptiveFields();
		}

		/// <summary>
		/// Copies the text and builds a new field collection from the source's fields, but History
		/// is not copied: the copy gets the empty HistoryFields from the field initializer.
		/// </summary>
		public Term(Term term) {
			termValue = term.termValue;
			fields = new DescriptiveFields(term.Fields);
		}

		public string Value {
			get {
				return termValue;
			}
			set {
				termValue = value;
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

		public HistoryFields History
		{
			get
			{
				return _History;
			}
		}

	}
}
