/*
 * Describes one language of an input model. Mandatory becomes "true" only for the exact string
 * "1".
 */
namespace Garletor.MultiTerm.Core.Entities {
    public class InputModelIndexEntity {
        public string Name;
        public string Locale;
        public string Mandatory;

        public InputModelIndexEntity(string name, string locale, string mandatory) {
            Name = name;
            Locale = locale;
            Mandatory = mandatory.Equals("1") ? "true" : "false";
        }
    }
}
