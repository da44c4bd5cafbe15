namespace Garletor.FileTypeSupport.Filters.Html.FtssSettingsBundleConverters
{
    using System;
    using Garletor.Core.Settings;
    using Garletor.Core.Settings.Implementation.Json;
    using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;

    /// <summary>
    /// Updates the Html 5 Embedded Content settings: 2.0.0.0 to allow zwj and zwnj entities to be
    /// processed as whitespace rather than text.
    /// </summary>
    public static class Html5EmbeddedContentDefaultEntitiesUpdater
    {
        /// <summary>
        /// Changes the settings of the specified settings bundle to set zwj and zwnj entities to be 
        /// processed as whitespace rather than text.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle with settings that might require updates.</param>
        public static void ApplyConversionToSettingsBundle(ISettingsBundle settingsBundle)
        {
            // Only JSON bundles are accepted; any other implementation is rejected with an
            // exception rather than skipped.
            if (!(settingsBundle is JsonSettingsBundle))
            {
                throw new ArgumentException("The converter only works with json bundles.", nameof(settingsBundle));
            }

            // Bundles without this group have nothing to upgrade, so they are left unchanged.
            if (!settingsBundle.ContainsSettingsGroup("Html Embedded Content 5 2.0.0.0"))
            {
                return;
            }

            var settings = new EmbeddedHtmlEntitySettings();
            settings.PopulateFromSettingsBundle(settingsBundle, "Html Embedded Content 5 2.0.0.0");

            // The entity set is looked up by the enum member's name, so the key depends on that
            // member's ToString result.
            var entitySet = settings.EntitySets[((Garletor.FileTypeSupport.Filters.Common.Settings.EntitySetBuilder.WellKnownEntitySetNames)19).ToString()];

            // All three flags are cleared for each entity so that neither one is treated as text.
            entitySet["zwj"].Active = false;
            entitySet["zwj"].Read = false;
            entitySet["zwj"].Write = false;

            entitySet["zwnj"].Active = false;
            entitySet["zwnj"].Read = false;
            entitySet["zwnj"].Write = false;

            // Writes the changes back under the same group name they were read from.
            settings.SaveToSettingsBundle(settingsBundle, "Html Embedded Content 5 2.0.0.0");
        }
    }
}
