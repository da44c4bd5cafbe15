/*
 * Lists the kinds of language mapping: none, exact or best.
 */
namespace Garletor.Core.Globalization.LanguageRegistry
{
    public enum MappingType
    {
        None = 0,

        ExactMapping = 1,

        BestMapping = 2
    }
}
