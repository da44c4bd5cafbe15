namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    /// <summary>
    /// Contains the result of one or more convert packages operations.
    /// </summary>
    public class ConversionResult
    {
        /// <summary>
        /// True if analysis needs to be be run on a converted project.
        /// </summary>
        public bool RunAnalysis { get; set; }
    }
}
