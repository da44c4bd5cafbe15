namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// other MT features
    /// </summary>
    public class MachineTranslationFeatures
    {
        /// <summary>
        /// is updates enabled
        /// </summary>
        public bool UpdateEnabled { get; set; }

        /// <summary>
        /// is self trained enabled
        /// </summary>
        public bool SelfTrained { get; set; }

        /// <summary>
        /// is trust score enabled
        /// </summary>
        public bool TrustScoreEnabled { get; set; }
    }
}
