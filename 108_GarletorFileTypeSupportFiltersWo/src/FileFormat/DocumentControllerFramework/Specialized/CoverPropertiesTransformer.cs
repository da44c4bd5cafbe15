namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized.ResourceLoaders;

    /// <summary>
    /// Transforms all the nested elements of the CoverProperties
    /// </summary>
    internal class CoverPropertiesTransformer : AbstractTransformer
    {
        /// <summary>
        /// Transform all nested elements under word related structure for CoverProperties
        /// </summary>
        public override void Transform()
        {
            // Cover properties get a fresh helper on every Transform call, so no state is shared
            // between runs.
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
            // Must equal the cover properties rule name in the transformation configuration; a
            // mismatch means the transformer is not identified by that rule.
            return "CoverProperties";
        }
    }
}
