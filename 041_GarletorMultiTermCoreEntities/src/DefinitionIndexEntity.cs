/*
 * Describes one index (language) of a termbase definition, with a target-only flag. Its
 * bidirectional flag falls back to the locale's script direction when the caller does not give
 * one. NeutralLanguage reduces the locale to its first two characters.
 */
using Garletor.MultiTerm.Core.Utilities;

namespace Garletor.MultiTerm.Core.Entities {
    public class DefinitionIndexEntity : BaseIndexEntity {
        public DefinitionIndexEntity(string label, string locale)
            : this(label, locale, null) {
        }

        public DefinitionIndexEntity(string label, string locale, bool? targetOnly)
            : this(label, locale, targetOnly, null) {
        }

        /// <summary>
        /// Locale must be assigned before IsBidirectional, because the fallback in
        /// AddsBidirectionalIfNotExist reads Locale.
        /// </summary>
        public DefinitionIndexEntity(string label, string locale, bool? targetOnly, bool? isBidirectional) {
            Label = label;
            Locale = locale;
            TargetOnly = targetOnly;
            IsBidirectional = AddsBidirectionalIfNotExist(isBidirectional);
        }

        private bool AddsBidirectionalIfNotExist(bool? isBidirectional) {
            return isBidirectional ?? CultureUtilities.IsRightToLeft(Locale);
        }

        public string NeutralLanguage {
            get { return GetNeutralLocale(Locale); }
        }

        public bool? TargetOnly {
            get;
            set;
        }

        /// <summary>
        /// Takes the first two characters of the locale, so "en-US" gives "en" and "zh-Hans" gives
        /// "zh". A null or one-character locale gives null.
        /// </summary>
        public static string GetNeutralLocale(string locale) {
            string neutralLocale = null;

            if (locale != null && locale.Length >= 2) {
                neutralLocale = locale.Substring(0, 2);
            }

            return neutralLocale;
        }

        public override string ToString() {
            return Label;
        }
    }
}
