/*
 * Transformer whose rule name is "ActiveXControl"; its Transform only passes a new TransformHelper
 * to the inherited InializeTransformResources.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework.Specialized
{
    class ActiveXControlTransformer : AbstractTransformer
    {
        public override void Transform()
        {
            TransformHelper _TransformHelper = new TransformHelper();
            this.InializeTransformResources(_TransformHelper);

        }

        public override string GetRuleName()
        {
            return "ActiveXControl";
        }
    }
}
