/*
 * Declares no members, so all behavior comes unchanged from AbstractTransformer.
 */
namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    internal class RefItemTransformer : AbstractTransformer
    {
    }
}
