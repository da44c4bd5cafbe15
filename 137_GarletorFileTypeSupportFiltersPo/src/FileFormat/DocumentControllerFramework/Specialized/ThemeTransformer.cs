/*
 * Transformer that adds nothing and keeps all AbstractTransformer behaviour unchanged.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework.Specialized
{
    class ThemeTransformer : AbstractTransformer
    { }
}
