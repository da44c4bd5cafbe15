/*
 * Link kinds that an entry field reference can have.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum ReferenceType {
        Tlink = 0,
        Clink = 1,
        Ulink = 2
    }
}
