/*
 * Describes one definition field: its pick-list values, whether it is mandatory, repeatable or
 * keeps history, its data type and its level.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class DefinitionFieldEntity {
        public IList<string> PickListValues {
            get;
            set;
        }

        public bool Mandatory {
            get;
            set;
        }

        public string Label {
            get;
            set;
        }

        public bool Multiple {
            get;
            set;
        }

        public FieldType Type {
            get;
            set;
        }

        public FieldLevel Level {
            get;
            set;
        }

        public bool History {
            get;
            set;
        }

        /// <summary>
        /// Nested child fields of this field. DefinitionFieldsEntity.Flatten descends into them
        /// only when this is non-null and non-empty.
        /// </summary>
        public DefinitionFieldsEntity DefinitionFieldsEntity {
            get;
            set;
        }
    }
}
