using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction
{
    /// <summary>
    /// Finds a text (or a regular expression) in an entry's terms and field values and replaces it: in the whole entry,
    /// or in the fields chosen by level (Fields, keyed by the level names, "Term content" standing for the terms
    /// themselves) and in the languages chosen (Languages, under "All"). While the wizard's preview job runs the action
    /// only lists the changes it would make (under the wizard data's "LIST_RESULTS"); while the edit job runs it, it
    /// changes the entry. A change that would empty a term or a field, or change a field that links to other
    /// entries, is left out and listed among the wizard's skipped references.
    /// </summary>
    [DataContract]
    public class EditActionSearchReplace : EditAction
    {
        public const string LIST_RESULTS = "LIST_RESULTS";

        [DataMember]
        public string SearchPattern { get; set; }

        [DataMember]
        public string ReplacementPattern { get; set; }

        [DataMember]
        public bool EntireEntry { get; set; }

        [DataMember]
        public bool SelectFields { get; set; }

        [DataMember]
        public bool MatchCase { get; set; }

        [DataMember]
        public bool WholeWord { get; set; }

        [DataMember]
        public bool RegularExpresion { get; set; }

        [DataMember]
        public Dictionary<string, List<string>> Languages { get; set; } = new Dictionary<string, List<string>>();

        [DataMember]
        public Dictionary<string, List<string>> Fields { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>The expression built from the search text and the options.</summary>
        [DataMember]
        public string RegexPattern { get; set; }

        /// <summary>The replacement with its group references moved past the groups the expression adds.</summary>
        [DataMember]
        public string CorrectReplacementPattern { get; set; }

        /// <summary>
        /// A change the preview found: the entry, the value as it is and as it would be.
        /// </summary>
        public class PreviewEntriesInformation
        {
            public int entryId;
            public string oldValue;
            public string newValue;
        }

        public override bool Apply(AbstractWizardData wizardData, EntryEntity entryEntity)
        {
            var data = (BatchEditWizardData)wizardData;
            bool preview = Equals(wizardData.GetCustomData(PluginConstants.BatchActionSearch.CURRENT_ACTION), PluginConstants.BatchActionSearch.SEARCH);
            var previews = wizardData.GetCustomData(LIST_RESULTS) as List<PreviewEntriesInformation>;
            if (preview && previews == null)
            {
                previews = new List<PreviewEntriesInformation>();
                wizardData.SetCustomData(LIST_RESULTS, previews);
            }

            var replacer = new Replacer(this, data, entryEntity.Id, preview ? previews : null);

            replacer.ReplaceFields(entryEntity.Fields, FieldChosen(PluginResources.Level_Entry));
            foreach (EntryIndexEntity index in entryEntity.Indexes)
            {
                if (!EntireEntry && !Chosen(Languages, PluginResources.Language_All, index.Label))
                {
                    continue;
                }
                replacer.ReplaceFields(index.Fields, FieldChosen(PluginResources.Level_Index));
                foreach (EntryTermEntity term in index.Terms)
                {
                    if (EntireEntry || Chosen(Fields, PluginResources.Level_Term, PluginResources.Term_Content_Name))
                    {
                        string value = term.Value;
                        if (replacer.Replace(ref value, PluginResources.EntrySkipped_TermDeleted))
                        {
                            term.OldValue = term.Value;
                            term.Value = value;
                        }
                    }
                    replacer.ReplaceFields(term.Fields, FieldChosen(PluginResources.Level_Term));
                }
            }

            return !preview && replacer.Changed;
        }

        private System.Func<string, bool> FieldChosen(string level)
        {
            return name => EntireEntry || Chosen(Fields, level, name);
        }

        private static bool Chosen(Dictionary<string, List<string>> choice, string key, string name)
        {
            return choice != null && choice.TryGetValue(key, out List<string> names) && names.Contains(name);
        }

        /// <summary>
        /// Runs the action over the values of one entry.
        /// </summary>
        private class Replacer
        {
            private readonly Regex _regex;
            private readonly string _replacement;
            private readonly BatchEditWizardData _data;
            private readonly int _entryId;
            private readonly List<PreviewEntriesInformation> _previews;

            public Replacer(EditActionSearchReplace action, BatchEditWizardData data, int entryId, List<PreviewEntriesInformation> previews)
            {
                _regex = new Regex(action.RegexPattern);
                // A plain replacement is taken as it is written, so a $ in it stays a $.
                string replacement = action.CorrectReplacementPattern ?? action.ReplacementPattern ?? string.Empty;
                _replacement = action.RegularExpresion ? replacement : replacement.Replace("$", "$$");
                _data = data;
                _entryId = entryId;
                _previews = previews;
            }

            public bool Changed { get; private set; }

            public void ReplaceFields(List<EntryFieldEntity> fields, System.Func<string, bool> chosen)
            {
                foreach (EntryFieldEntity field in fields)
                {
                    if (chosen(field.Name))
                    {
                        string value = field.Value;
                        if (field.References.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(value) && _regex.IsMatch(value))
                            {
                                Skip(value, PluginResources.EntrySkipped_Cross_Reference_Value);
                            }
                        }
                        else if (Replace(ref value, PluginResources.EntrySkipped_FieldDeleted))
                        {
                            field.Value = value;
                        }
                    }
                    ReplaceFields(field.Fields, chosen);
                }
            }

            /// <summary>
            /// True when the value was changed (or, in the preview, would be); a value the replacement would empty is
            /// left and listed with the given reason.
            /// </summary>
            public bool Replace(ref string value, string emptiedReason)
            {
                if (string.IsNullOrEmpty(value) || !_regex.IsMatch(value))
                {
                    return false;
                }
                string newValue = _regex.Replace(value, _replacement);
                if (newValue == value)
                {
                    return false;
                }
                if (newValue.Trim().Length == 0)
                {
                    Skip(value, emptiedReason);
                    return false;
                }

                if (_previews != null)
                {
                    lock (_previews)
                    {
                        _previews.Add(new PreviewEntriesInformation { entryId = _entryId, oldValue = value, newValue = newValue });
                    }
                }
                else
                {
                    value = newValue;
                }
                Changed = true;
                return true;
            }

            /// <summary>
            /// The preview and the edit meet the same values, so a skip is listed once.
            /// </summary>
            private void Skip(string value, string reason)
            {
                if (!_data.ReferencesSkipped.Any(skip => skip.EntryId == _entryId && skip.Value == value && skip.Reason == reason))
                {
                    _data.ReferencesSkipped.Add(new EntrySkip(_entryId, value, reason));
                }
            }
        }
    }
}
