/*
 * Lists the three kinds of symbol processor that callers can choose between.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    public enum SymbolProcessorType
    {
        SymbolProcessor,
        TextVariableSymbolProcessor,
        ReferenceItemContentSymbolProcessor
    }
}
