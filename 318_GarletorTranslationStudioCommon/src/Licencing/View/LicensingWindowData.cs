/*
 * Carries the inputs for a licensing window: a cloud credential, a form configuration, a custom
 * status page, and whether the perpetual tab is selected.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Model;
using Garletor.Common.Licensing.Provider.Core.UI;

namespace Garletor.TranslationStudio.Common.Licencing.View
{
    public class LicensingWindowData
    {
        /// <summary>
        /// Setters are internal, so only code in this assembly can fill these values.
        /// </summary>
        public ILanguageCloudCredential Credential { get; internal set; }

        public LicensingFormConfiguration LicensingFormConfiguration { get; internal set; }

        public CustomStatusPage CustomStatusPage { get; internal set; }

        public bool IsPerpetualTabSelected { get; internal set; }
    }
}
