/*
 * Transform only creates a new TransformHelper and passes it to InializeTransformResources,
 * without calling the base Transform.
 */
namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    internal class SmartArtTransformer : AbstractTransformer
    {
        public override void Transform()
        {
            TransformHelper th = new TransformHelper();
            InializeTransformResources(th);
        }
    }
}
