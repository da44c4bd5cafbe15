/*
 * Holds the label, locale, deletion flag and bidirectional flag shared by index descriptions in
 * both termbase definitions and entries.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public class BaseIndexEntity {
        public string Label {
            get;
            set;
        }

        public string Locale {
            get;
            set;
        }

        public bool IsDeleted {
            get;
            set;
        }

        public bool IsBidirectional {
            get;
            set;
        }
    }
}
