/*
 * Holds an input form model: its field and language descriptions, plus flags for full form and for
 * allowing empty mandatory fields.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class InputModelEntity {
        public List<InputModelFieldEntity> Fields;
        public List<InputModelIndexEntity> Languages;
        public bool IsFullForm;
        public bool PermitEmptyMandatoryFields;

        public InputModelEntity(List<InputModelFieldEntity> fields, List<InputModelIndexEntity> languages, bool IsFullForm,
                                bool PermitEmptyMandatoryFields) {
            Fields = fields;
            Languages = languages;
            this.IsFullForm = IsFullForm;
            this.PermitEmptyMandatoryFields = PermitEmptyMandatoryFields;
        }

        /// <summary>
        /// Appends to the very list passed to the constructor, so the caller's list grows too. A
        /// null list makes this throw.
        /// </summary>
        public void AddField(InputModelFieldEntity field) {
            Fields.Add(field);
        }
    }
}
