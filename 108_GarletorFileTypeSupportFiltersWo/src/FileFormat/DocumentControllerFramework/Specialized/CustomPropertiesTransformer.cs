namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized.ResourceLoaders;

    /// <summary>
    /// Transform Helper for all the CustomProperties
    /// </summary>
    internal class CustomPropertiesTransformer : AbstractTransformer
    {
        /// <summary>
        /// Transforms the CustomProperties from OpenXml
        /// </summary>
        public override void Transform()
        {
            // A new helper per call keeps resource setup for custom properties independent of any
            // earlier run on this instance.
            TransformHelper transformHelper = new TransformHelper();
            this.InializeTransformResources(transformHelper);
        }

        /// <summary>
        /// Gets the Rule Name for Transformer which is used in rule trnasformer configuration file for identifying different 
        /// transforms.
        /// </summary>
        /// <returns>Rule Name</returns>
        public override string GetRuleName()
        {
            // Used as the lookup key in the transformation configuration; renaming it here alone
            // leaves custom properties without a matching rule.
            return "CustomProperties";
        }
    }
}
