/*
 * Declares one operation, ExtractAll, which takes no input and returns nothing.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService
{
    internal interface IExtractionService
    {
        void ExtractAll();
    }
}
