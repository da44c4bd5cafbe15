namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized.ResourceLoaders;

    /// <summary>
    /// Transforms all the Nested Open Xml related structures
    /// </summary>
    internal class CorePropertiesTransformer : AbstractTransformer
    {
        /// <summary>
        /// Transform all the Nested Structure
        /// </summary>
        public override void Transform()
        {
            // Core properties are handled exactly like the other property parts: a new helper,
            // then shared resource initialisation.
            TransformHelper transformHelper = new TransformHelper();
            this.InializeTransformResources(transformHelper);
        }

        /// <summary>
        /// Gets the Rule Name for Transformer which is used in  Transformer rule configuration file for identifying different 
        /// transforms.
        /// </summary>
        /// <returns>Rule Name</returns>
        public override string GetRuleName()
        {
            // This string identifies the core properties transform in the rule configuration and
            // must stay in step with it.
            return "CoreProperties";
        }
    }
}
