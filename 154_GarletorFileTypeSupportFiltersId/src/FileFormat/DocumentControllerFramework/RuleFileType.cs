/*
 * Rule kinds with explicit values: extractor 0, generator 1, generator builder 2.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
    public enum RuleFileType
    {
        EXTRACTOR = 0,
        GENERATOR = 1,
        GENERATOR_BUILDER = 2
    }
}
