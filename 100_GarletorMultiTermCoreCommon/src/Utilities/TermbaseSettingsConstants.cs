/*
 * Holds setting key strings: group and setting ids for the active termbase and the active server,
 * a {0} format pattern for numbered termbase ids, and an XML key.
 */
namespace Garletor.MultiTerm.Core.Common.Utilities
{
    internal static class TermbaseSettingsConstants
    {
        // Active termbase
        public const string ActiveTermbaseGroupId = "Active Termbase";
        public const string ActiveTermbaseSettingId = "Active Termbase Name";

        // Server settings
        public const string ServerGroupId = "Active Server";
        public const string ServerSettingId = "Server Name";

        // Termbase setting format
        public const string TermbaseSettingsId = "Termbase {0}";

        public const string TermbaseXml = "TermbaseXml";
    }
}
