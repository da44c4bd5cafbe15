namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized.ResourceLoaders;

    /// <summary>
    /// Transforms all the nested elements of ChartTransformer
    /// </summary>
    internal class ChartTransformer : AbstractTransformer
    {
        /// <summary>
        /// Transforms all the Nested Structure
        /// </summary>
        public override void Transform()
        {
            // Unlike the property transformers, this class does not override GetRuleName, so its
            // rule name comes from the base behaviour.
            TransformHelper transformHelper = new TransformHelper();
            // Chart resources are prepared with a new helper each time Transform runs.
            this.InializeTransformResources(transformHelper);
        }
    }
}
