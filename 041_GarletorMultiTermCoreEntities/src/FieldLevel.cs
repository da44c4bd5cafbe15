/*
 * Levels at which a definition field applies, numbered from 1 to 3.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum FieldLevel {
        EntryLevel = 1,
        IndexLevel = 2,
        TermLevel = 3
    }
}
