/*
 * Holds a concept-link reference: a link target, its displayed text and the text around it, all
 * kept as plain settable strings.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtix.model {
	
	public class Clink:Ref {

		private string _link;
		private string _value;
		private string _afterText;
		private string _beforeText;

		public virtual string Link {
			get { return _link; }
			set { _link = value; }
		}

		public virtual string Value {
			get { return _value; }
			set { _value = value; }
		}

		public virtual string AfterText {
			get { return _afterText; }
			set { _afterText = value; }
		}

		public virtual string BeforeText {
			get { return _beforeText; }
			set { _beforeText = value; }
		}
	}
}
