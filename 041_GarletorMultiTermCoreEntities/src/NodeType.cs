/*
 * Kinds of node that address parts of an entry, such as levels, fields, transactions, entry number
 * and entry class.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum NodeType {
        EntryLevel = 0,
        Field = 1,
        IndexLevel = 2,
        TermLevel = 3,
        Synonym = 4,
        CrossRef = 5,
        TransacCreate = 6,
        TransacModify = 7,
        AnyField = 8,
        AllFields = 9,
        AnyIndex = 10,
        EntryNumber = 11,
        EntryClass = 12,
        SourceTarget = 13
    }
}
