namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized.ResourceLoaders;

    /// <summary>
    /// Transform all the nesting elements of the current AppPropertiesTransformer instance
    /// </summary>
    internal class AppPropertiesTransformer : AbstractTransformer
    {
        /// <summary>
        /// Transforms all the Nested Structure
        /// </summary>
        public override void Transform()
        {
            // A fresh helper is created on every call, so no transformation state carries over
            // from an earlier Transform run on this instance.
            TransformHelper transformhelper = new TransformHelper();
            this.InializeTransformResources(transformhelper);
        }

        /// <summary>
        /// Gets the Rule Name for Transformer which is used in rule trnasformer configuration file for identifying different 
        /// transforms.
        /// </summary>
        /// <returns>Rule Name</returns>
        public override string GetRuleName()
        {
            // Must match the rule name in the transformation configuration exactly, or this
            // transformer will not be identified for application properties.
            return "AppProperties";
        }
    }
}
