/*
 * Data types a definition field can have, where zero means unknown.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum FieldType {
        Unknown = 0,
        PickList = 1,
        DateTime = 2,
        Number = 3,
        String = 4,
        Boolean = 5,
        MultiMediaFile = 6
    }
}
