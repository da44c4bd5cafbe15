using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    /// <summary>
    /// Class representing the contextual information that can be passed to the translation engine as part of a translation request.
    /// </summary>
    public class Context
    {
        /// <summary>
        /// Gets or sets the content of the previous source sentence.
        /// </summary>
        public Fragment Previous { get; set; }
    }
}
