/*
 * Levels of access to an index: read, write, or all.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum IndexAccessPermission {
        Read,
        Write,
        All
    }
}
