/*
 * Models one index of an entry, holding its index-level fields and its terms in lists owned by the
 * index. Label and locale default to empty strings.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class EntryIndexEntity : BaseIndexEntity {
        private readonly List<EntryFieldEntity> fields = new List<EntryFieldEntity>();
        private readonly List<EntryTermEntity> terms = new List<EntryTermEntity>();

        public EntryIndexEntity(string label = "", string locale = "", IEnumerable<EntryFieldEntity> fields = null,
                                IEnumerable<EntryTermEntity> terms = null, bool bidirectional = false) {
            Label = label;
            Locale = locale;
            this.fields.AddPossibleNullRange(fields);
            this.terms.AddPossibleNullRange(terms);
            IsBidirectional = bidirectional;
            // The IsBidirectional declared below hides the base property, so both are set. Code
            // reading through a BaseIndexEntity reference then sees the same value as code reading
            // this type.
            base.IsBidirectional = bidirectional;
        }

        public List<EntryTermEntity> Terms {
            get {
                return terms;
            }
        }

        public List<EntryFieldEntity> Fields {
            get {
                return fields;
            }
        }

        public bool IsBidirectional {
            get;
            set;
        }
    }
}
