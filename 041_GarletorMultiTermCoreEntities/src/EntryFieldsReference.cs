/*
 * Holds one reference made from an entry field: its link type, a language and the referenced
 * value.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public class EntryFieldsReference {
        public ReferenceType Type {
            get;
            set;
        }

        public string Language {
            get;
            set;
        }

        public string Value {
            get;
            set;
        }
    }
}
