/*
 * Variant of the custom-languages view model that takes its target-language cap from a
 * subscription license instead of the studio license, and applies the cap without checking any
 * unlimited-languages feature.
 */
namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel
{
    using System;
    using System.Linq;

    using Garletor.Desktop.Platform.Services;
    using Garletor.Platform.Interfaces.Licensing;
    using Garletor.Platform.Interfaces.Licensing.Subscription;
    using Garletor.Platform.UI.FlagsControls;
    using Garletor.Platform.UI.FlagsControls.SelectAware;

    public class LanguageCloudCustomLanguagesViewModel : CustomLanguagesViewModel
    {
        private readonly ISubscriptionLicense _subscriptionLicense;

        public LanguageCloudCustomLanguagesViewModel(IStudioLicense studioLicense, ISubscriptionLicense subscriptionLicense, RecentlyUsedLanguages recentlyUsedLanguages, ISelectableSupportedFlagsList selectableSupportedFlagsList, IEventAggregator eventAggregator, bool targetLanguagesValidationEnabled = false) :
            base(studioLicense, recentlyUsedLanguages, selectableSupportedFlagsList, eventAggregator, targetLanguagesValidationEnabled)
        {
            _subscriptionLicense = subscriptionLicense;
        }

        protected override void CheckLanguageRestrictions()
        {
            // Reaching the subscription cap exactly leaves only the selected items enabled; with a
            // limit of 5 and 5 selected, all other items are disabled. Reading .Value throws if
            // the limit has no value.
            if (SelectedItems.Count == _subscriptionLicense.MaxTargetLanguages.Value)
            {
                Items.ToList().ForEach(i => i.IsEnabled = SelectedItems.Any(s => string.Equals(i.IsoCode, s.IsoCode, StringComparison.InvariantCultureIgnoreCase)));
            }
            else
            {
                // Below the limit, a lock left by an earlier cap is released, leaving only the
                // source disabled; with no source selected, all are re-enabled.
                if (Items.Where(i => !i.IsEnabled).ToList().Count > 1)
                {
                    if (SelectedSourceLanguage == null)
                    {
                        Items.ToList().ForEach(i => i.IsEnabled = true);
                    }
                    else
                    {
                        DisableSourceFlag(SelectedSourceLanguage.IsoCode);
                    }
                }
            }
        }
    }
}
