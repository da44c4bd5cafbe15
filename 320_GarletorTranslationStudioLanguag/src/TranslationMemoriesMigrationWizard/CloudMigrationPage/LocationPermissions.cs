/*
 * Lists the default permission names for a location, covering reading fields, language resources,
 * translation memories and translation units, creating fields, rules and memories, and importing
 * units.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage
{
    public static class LocationPermissions
    {
        /// <summary>
        /// Eight entries; three come from Constants and five are literal strings.
        /// </summary>
        internal static readonly List<string> DefaultLocationPermissions = new List<string>()
        {
            "TM_FIELD_READ",
            Constants.PermissionCreateFieldTemplate,
            "TM_LANGUAGERESOURCE_READ",
            Constants.PermissionCreateLanguageProcessingRule,
            "TM_TRANSLATIONMEMORY_READ",
            Constants.PermissionCreateTranslationMemory,
            "TM_TRANSLATIONUNIT_READ",
            "TM_TRANSLATIONUNIT_IMPORT"
        };
    }
}
