/*
 * Describes one field of an input model, turning raw flag strings into the strings "true" or
 * "false" as it is built.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class InputModelFieldEntity {
        public string Name;
        public string DefaultValues;
        public string ReadOnly;
        public string Level;
        public string Mandatory;
        public string Multiple;
        public List<InputModelFieldEntity> Fields;

        public InputModelFieldEntity(string name, string defaultValues, string readOnly, string level, string mandatory, string multiple,
                                     List<InputModelFieldEntity> fields) {
            Name = name;
            DefaultValues = defaultValues;
            // Comparisons are exact and case-sensitive: "yes" gives "true", while "Yes" or "no"
            // give "false". A null readOnly, mandatory or multiple throws NullReferenceException.
            ReadOnly = readOnly.Equals("yes") ? "true" : "false";
            Level = level;
            Mandatory = mandatory.Equals("1") ? "true" : "false";
            Multiple = multiple.Equals("*") ? "true" : "false";
            Fields = fields;
        }
    }
}
