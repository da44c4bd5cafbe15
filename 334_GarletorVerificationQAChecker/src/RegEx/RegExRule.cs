/*
 * Holds one user-defined regular expression rule and turns its source and target pattern text into
 * Regex objects only when a check asks for them. The pattern strings and the case flag are the
 * stored state, and the two Regex fields are a cache built from them. Every setter that changes an
 * input drops the cached Regex it affects. The rule is written to and read from a settings group
 * as five settings whose keys share a per-item prefix. Clone copies only the stored state.
 */
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Verification.QAChecker.RegEx
{
    /// <summary>
    /// A regular expression check: a pattern for the source and one for the target, and the condition under which a
    /// segment is reported (see <see cref="RegExConditionTypes"/>). The patterns are compiled when first used.
    /// </summary>
    public class RegExRule : ISerializableListItem
    {
        /// <summary>
        /// These suffixes are appended to the item prefix passed to the save, load and clear
        /// methods: with a prefix of "Rule1", the source pattern is kept under "Rule1RegExSource".
        /// All three methods use the same five suffixes, so a new setting must be added to each of
        /// them.
        /// </summary>
        private const string DescriptionSetting = "Description";
        private const string RegExSourceSetting = "RegExSource";
        private const string RegExTargetSetting = "RegExTarget";
        private const string RuleConditionSetting = "RuleCondition";
        private const string IgnoreCaseSetting = "IgnoreCase";

        private string _regExSource;
        private string _regExTarget;
        private bool _ignoreCase;
        /// <summary>
        /// Cache of the compiled patterns. Null means the pattern has not been built yet or a
        /// setter dropped it, and the next read of SourceRX or TargetRX compiles again.
        /// </summary>
        private Regex _sourceRegex;
        private Regex _targetRegex;

        public RegExRule()
        {
        }

        public RegExRule(string description, string regExSource, string regExTarget, RegExConditionTypes ruleCondition, bool ignoreCase)
        {
            Description = description;
            _regExSource = regExSource;
            _regExTarget = regExTarget;
            RuleCondition = ruleCondition;
            _ignoreCase = ignoreCase;
        }

        public string Description { get; set; }

        public string RegExSource
        {
            get { return _regExSource; }
            set
            {
                // The cache is dropped before the new text is stored, so SourceRX cannot hand out
                // a Regex built from the old pattern.
                _sourceRegex = null;
                _regExSource = value;
            }
        }

        public string RegExTarget
        {
            get { return _regExTarget; }
            set
            {
                _targetRegex = null;
                _regExTarget = value;
            }
        }

        public RegExConditionTypes RuleCondition { get; set; }

        public bool IgnoreCase
        {
            get { return _ignoreCase; }
            set
            {
                // Both caches are dropped, since the case option is fixed into each Regex when it
                // is built.
                _sourceRegex = null;
                _targetRegex = null;
                _ignoreCase = value;
            }
        }

        /// <summary>
        /// The compiled source pattern; null when the pattern is empty or not a valid regular expression.
        /// </summary>
        public Regex SourceRX => _sourceRegex ?? (_sourceRegex = TryCompile(_regExSource));

        /// <summary>
        /// The compiled target pattern; null when the pattern is empty or not a valid regular expression.
        /// </summary>
        public Regex TargetRX => _targetRegex ?? (_targetRegex = TryCompile(_regExTarget));

        /// <summary>
        /// Throws the <see cref="System.ArgumentException"/> of an invalid source pattern.
        /// </summary>
        public void ValidateSource()
        {
            // On success the compiled Regex is stored, so a later SourceRX read reuses it. On
            // failure the exception is thrown before the assignment, so the previous cache value
            // stays in place.
            _sourceRegex = Compile(_regExSource);
        }

        /// <summary>
        /// Throws the <see cref="System.ArgumentException"/> of an invalid target pattern.
        /// </summary>
        public void ValidateTarget()
        {
            _targetRegex = Compile(_regExTarget);
        }

        public RegExRule Clone()
        {
            // Only the pattern text and options are passed, so the clone builds its own Regex
            // objects on first use.
            return new RegExRule(Description, _regExSource, _regExTarget, RuleCondition, _ignoreCase);
        }

        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            settingsGroup.GetSetting<string>(listItemSetting + DescriptionSetting).Value = Description;
            settingsGroup.GetSetting<string>(listItemSetting + RegExSourceSetting).Value = _regExSource;
            settingsGroup.GetSetting<string>(listItemSetting + RegExTargetSetting).Value = _regExTarget;
            settingsGroup.GetSetting<RegExConditionTypes>(listItemSetting + RuleConditionSetting).Value = RuleCondition;
            settingsGroup.GetSetting<bool>(listItemSetting + IgnoreCaseSetting).Value = _ignoreCase;
        }

        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            Description = settingsGroup.GetSetting<string>(listItemSetting + DescriptionSetting).Value;
            // Assigned through the properties rather than the fields, so loading drops any Regex
            // compiled for the previous patterns or case setting.
            RegExSource = settingsGroup.GetSetting<string>(listItemSetting + RegExSourceSetting).Value;
            RegExTarget = settingsGroup.GetSetting<string>(listItemSetting + RegExTargetSetting).Value;
            RuleCondition = settingsGroup.GetSetting<RegExConditionTypes>(listItemSetting + RuleConditionSetting).Value;
            IgnoreCase = settingsGroup.GetSetting<bool>(listItemSetting + IgnoreCaseSetting).Value;
        }

        public void ClearListItemSettings(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // Removes exactly the keys that SaveToSettingsGroup writes for this prefix.
            settingsGroup.RemoveSetting(listItemSetting + DescriptionSetting);
            settingsGroup.RemoveSetting(listItemSetting + RegExSourceSetting);
            settingsGroup.RemoveSetting(listItemSetting + RegExTargetSetting);
            settingsGroup.RemoveSetting(listItemSetting + RuleConditionSetting);
            settingsGroup.RemoveSetting(listItemSetting + IgnoreCaseSetting);
        }

        private Regex TryCompile(string pattern)
        {
            // Null or empty text gives no Regex, rather than one that matches at every position.
            if (string.IsNullOrEmpty(pattern))
            {
                return null;
            }
            try
            {
                return Compile(pattern);
            }
            catch (System.ArgumentException)
            {
                // An invalid pattern yields null. Because SourceRX and TargetRX keep only non-null
                // results, each later read parses the pattern again.
                return null;
            }
        }

        private Regex Compile(string pattern)
        {
            // Null text becomes an empty pattern here. This only affects ValidateSource and
            // ValidateTarget, because TryCompile returns before calling this for null or empty
            // text.
            return new Regex(pattern ?? string.Empty, _ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }
    }
}
