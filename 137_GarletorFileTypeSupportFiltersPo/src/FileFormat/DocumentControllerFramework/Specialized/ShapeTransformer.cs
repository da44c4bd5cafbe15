/*
 * Transformer that overrides only Transform, passing a new TransformHelper to
 * InializeTransformResources.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework.Specialized
{
    class ShapeTransformer : AbstractTransformer
    {
        public override void Transform()
        {
            TransformHelper _TransformHelper = new TransformHelper();
            this.InializeTransformResources(_TransformHelper);
        }
    }
}
