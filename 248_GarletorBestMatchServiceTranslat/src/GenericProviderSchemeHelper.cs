/*
 * Recognises translation provider URIs by their scheme and builds the name, icons and tooltip
 * shown for them. Both methods split the scheme at '.' and compare only the first segment,
 * ignoring case, against two known scheme names. The Best Match scheme gets fixed resource text
 * and icons, while the profile scheme reads the profile name from settings built from the whole
 * URI. Any other scheme gets an empty TranslationProviderDisplayInfo.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI;

namespace Garletor.BestMatchService.TranslationProvider
{
    internal static class GenericProviderSchemeHelper
    {
        private const string BmsScheme = "bmslanguagecloud";
        private const string ProfileScheme = "languagecloud";

        internal static bool SupportsProviderByUri(Uri translationProviderUri)
        {
            // Only the part before the first dot is checked. For example, the scheme
            // "languagecloud.eu" splits into "languagecloud" and "eu", and its first part matches
            // ProfileScheme.
            var parts = translationProviderUri.Scheme.Split('.');
            return parts.Length > 0 &&
                   (string.Equals(parts[0], BmsScheme, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(parts[0], ProfileScheme, StringComparison.OrdinalIgnoreCase));
        }

        internal static TranslationProviderDisplayInfo GetDisplayInfoByUri(Uri translationProviderUri)
        {
            var parts = translationProviderUri.Scheme.Split('.');
            if (parts.Length == 0)
            {
                return new TranslationProviderDisplayInfo();
            }

            // The Best Match provider takes its name and tooltip from string resources. Its
            // BestMatch icon is used as is and is also converted to a 24 by 24 bitmap for search
            // results.
            if (string.Equals(parts[0], BmsScheme, StringComparison.OrdinalIgnoreCase))
            {
                return new TranslationProviderDisplayInfo
                {
                    Name = StringResources.LC_MachineTranslation_Provider_Name,
                    SearchResultImage = IconUtil.IconToBitmap(PluginResources.BestMatch, 24, 24),
                    TranslationProviderIcon = PluginResources.BestMatch,
                    TooltipText = StringResources.LC_MachineTranslation_Provider_ToolTip
                };
            }

            if (string.Equals(parts[0], ProfileScheme, StringComparison.OrdinalIgnoreCase))
            {
                // The profile name comes from settings parsed from the full URI. It is used both
                // as the display name and inside the formatted tooltip.
                var settings = new BestMatchServiceProviderSettings(translationProviderUri);
                return new TranslationProviderDisplayInfo
                {
                    Name = settings.TranslationProfileName,
                    SearchResultImage = IconUtil.IconToBitmap(PluginResources.LCTM, 24, 24),
                    TranslationProviderIcon = PluginResources.LCTM,
                    TooltipText = string.Format(StringResources.LC_TranslationProfile_Provider_ToolTip, settings.TranslationProfileName)
                };
            }

            // Schemes that match neither constant end up here and get a default display info with
            // no properties set.
            return new TranslationProviderDisplayInfo();
        }
    }
}
