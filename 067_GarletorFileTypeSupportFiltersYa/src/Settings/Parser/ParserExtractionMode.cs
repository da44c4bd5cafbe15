/*
 * Selects extracting everything (0) or extracting by specified rules (1).
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser
{
    public enum ParserExtractionMode
    {
        ExtractAll = 0,

        SpecifyRules = 1,
    }
}
