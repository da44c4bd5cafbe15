/*
 * Declares no members of its own and only inherits from AbstractItemContainer.
 */
namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers
{
    internal abstract class AbstractItemReferenceContainer : AbstractItemContainer
    {
    }
}
