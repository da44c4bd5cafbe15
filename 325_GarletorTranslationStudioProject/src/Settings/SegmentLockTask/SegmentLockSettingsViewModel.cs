/*
 * Backs the segment lock task settings view. It turns the stored comma-separated keys for
 * translation status, translation origin and quality estimation into display names for the view's
 * lists, and turns the user's choices back into keys on save. LoadValues fills the properties from
 * the settings group, and Reset restores the defaults before reloading. Save writes the settings
 * between BeginEdit and EndEdit. For a project template, Save also adds the segment lock task to
 * the start task's subtasks, or removes it, to match IsBatchTaskEnabled. OnSelectedItemsChanged,
 * run through a command, enables the controls that depend on the chosen origins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using ViewModelBase = Garletor.Desktop.Platform.MVVM.ViewModelBase;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.SegmentLockTask
{
    public class SegmentLockSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Matched against task template Ids, both to find the segment lock task among the start
        /// task's subtasks and to fetch it from the workflow.
        /// </summary>
        private const string SegmentLockTaskId = "Garletor.ProjectApi.AutomaticTasks.SegmentLock";

        private readonly SegmentLockTaskSettings _settings;
        /// <summary>
        /// Null when the configuration is not a project template; LoadValues then leaves
        /// IsBatchTaskEnabled false, and Save skips every template step.
        /// </summary>
        private readonly IProjectTemplate _projectTemplate;

        public SegmentLockSettingsViewModel(SegmentLockTaskSettings settings, IProjectTemplate projectTemplate, bool isReadOnly, bool isForAllLanguagePairs)
        {
            _settings = settings;
            _projectTemplate = projectTemplate;
            IsReadOnly = isReadOnly;
            IsBatchTaskVisible = isForAllLanguagePairs;
            // The can-execute delegate always returns true, so the view may run the command on any
            // change of selection.
            SelectedItemsChangedCommand = new RelayCommand(OnSelectedItemsChanged, () => true);
            LoadValues();
        }

        public bool IsReadOnly
        {
            get => Get(() => IsReadOnly);
            set
            {
                Set(() => IsReadOnly, value);
                // Making the page read-only also clears IsBatchTaskEnabled.
                if (value)
                {
                    IsBatchTaskEnabled = false;
                }
            }
        }

        public bool IsBatchTaskEnabled
        {
            get => Get(() => IsBatchTaskEnabled);
            set => Set(() => IsBatchTaskEnabled, value);
        }

        public bool IsBatchTaskVisible
        {
            get => Get(() => IsBatchTaskVisible);
            set => Set(() => IsBatchTaskVisible, value);
        }

        /// <summary>
        /// This flag and IsBothTranslationStatusAndOriginSelected act as a radio pair. Setting one
        /// to true clears the other by name through Set rather than through its setter, so the two
        /// setters never call each other. This happens only when Set reports a change and the new
        /// value is true; setting false leaves the other flag alone.
        /// </summary>
        public bool IsAnyTranslationStatusOrOriginSelected
        {
            get => Get<bool>();
            set
            {
                if (Set(value) && value)
                {
                    Set(nameof(IsBothTranslationStatusAndOriginSelected), false);
                }
            }
        }
        public bool IsBothTranslationStatusAndOriginSelected
        {
            get => Get<bool>();
            set
            {
                if (Set(value) && value)
                {
                    Set(nameof(IsAnyTranslationStatusOrOriginSelected), false);
                }
            }
        }

        public IList<string> TranslationStatusItems
        {
            get => Get(()=>TranslationStatusItems);
            set => Set(()=>TranslationStatusItems, value);
        }

        public IList<string> TranslationStatusSelectedItems
        {
            // When nothing is stored, the getter hands out a fresh empty list that is not kept.
            // Callers can enumerate it without a null check, but anything added to it is lost.
            get => Get(()=>TranslationStatusSelectedItems) ?? new List<string>();
            set => Set(()=>TranslationStatusSelectedItems, value);
        }

        public IList<string> TranslationOriginItems
        {
            get => Get(()=>TranslationOriginItems);
            set => Set(()=>TranslationOriginItems, value);
        }

        public IList<string> TranslationOriginSelectedItems
        {
            // Same empty-list fallback as TranslationStatusSelectedItems.
            get => Get(() => TranslationOriginSelectedItems) ?? new List<string>(); 
            set => Set(()=>TranslationOriginSelectedItems, value);
        }

        public ICommand SelectedItemsChangedCommand { get; }
        /// <summary>
        /// Set by OnSelectedItemsChanged; true only when at least one status and at least one
        /// origin are selected.
        /// </summary>
        public bool AreTranslationStatusAndOriginSelected
        {
            get => Get(() => AreTranslationStatusAndOriginSelected);
            set => Set(() => AreTranslationStatusAndOriginSelected, value);
        }

        public int MatchValue
        {
            get => Get(() => MatchValue);
            set => Set(() => MatchValue, value);
        }

        public bool IsNumericUpDownEnabled
        {
            get => Get(() => IsNumericUpDownEnabled);
            set => Set(() => IsNumericUpDownEnabled, value);
        }

        public IList<string> MTQEItems
        {
            get => Get(() => MTQEItems);
            set => Set(() => MTQEItems, value);
        }

        public IList<string> MTQESelectedItems        
        {
            get => Get(() => MTQESelectedItems) ?? new List<string>();
            set => Set(() => MTQESelectedItems, value);
        }

        public bool IsMTQEEnabled
        {
            get => Get(() => IsMTQEEnabled);
            set => Set(() => IsMTQEEnabled, value);
        }

        /// <summary>
        /// Each mapping goes from a stored key to the display name shown in the view. Save finds
        /// keys by searching the values, so display names must stay unique within a mapping.
        /// OnSelectedItemsChanged also compares origin display names as literal strings.
        /// </summary>
        private static readonly Dictionary<string, string> TranslationStatusMapping = new Dictionary<string, string>
        {
            { "ApprovedSignOff", "Signed Off" },
            { "ApprovedTranslation", "Translation Approved" },
            { "Translated", "Translated" },
            { "RejectedTranslation", "Translation Rejected" },
            { "Draft", "Draft" },
            { "RejectedSignOff", "Sign-off Rejected" }
        };

        private static readonly Dictionary<string, string> TranslationOriginMapping = new Dictionary<string, string>
        {
            { "TranslationMemory", "Translation Memory" },
            { "NeuralMachineTranslation", "Neural Machine Translation" },
            { "Interactive", "Interactive" },
            { "AutoPropagated", "Auto Propagated" },
            { "DocumentMatch", "Perfect Match" },
            { "AutomatedAlignment", "Automated Alignment" },
            { "Source", "Copy from Source" },
            { "ReverseAlignment", "Reverse Alignment" },
            { "MachineTranslation", "Machine Translation" },
            { "AdaptiveMachineTranslation", "Adaptive Machine Translation" }
        };

        private static readonly Dictionary<string, string> MTQEMapping = new Dictionary<string, string>
        {
            { "Good", "Good" },
            { "Adequate", "Adequate" },
            { "Poor", "Poor" },
        };

        public void LoadValues()
        {
            // The batch task counts as enabled only when a project template is present and its
            // start task already holds a subtask with the segment lock Id.
            IsBatchTaskEnabled = _projectTemplate != null && _projectTemplate.StartTaskTemplate.SubTaskTemplates.Any(t => t.Id.Equals(SegmentLockTaskId));

            // The stored AND flag decides which member of the radio pair is set, and exactly one
            // of them ends up true.
            bool useAndCondition = _settings.UseAndCondition.Value;
            IsBothTranslationStatusAndOriginSelected = useAndCondition;
            IsAnyTranslationStatusOrOriginSelected = !useAndCondition;

            TranslationStatusItems = TranslationStatusMapping.Values.ToList();

            // A missing setting becomes an empty string. Splitting that gives one empty entry,
            // which matches no key and is filtered out, so nothing is selected. For example,
            // "Draft,Translated,Unknown" selects "Draft" and "Translated"; the unknown key is
            // dropped.
            string translationStatuses = _settings.TranslationStatuses?.Value ?? string.Empty;
            List<string> selectedStatusesKeys = translationStatuses.Split(',').ToList();
            TranslationStatusSelectedItems = selectedStatusesKeys.Where(status => TranslationStatusMapping.ContainsKey(status)).Select(status => TranslationStatusMapping[status]).ToList();

            TranslationOriginItems = TranslationOriginMapping.Values.ToList();

            string translationOrigins = _settings.TranslationOrigins?.Value ?? string.Empty;
            List<string> selectedOriginsKeys = translationOrigins.Split(',').ToList();
            TranslationOriginSelectedItems = selectedOriginsKeys.Where(origin => TranslationOriginMapping.ContainsKey(origin)).Select(origin => TranslationOriginMapping[origin]).ToList();
            MatchValue = _settings.Score.Value;

            MTQEItems = MTQEMapping.Values.ToList();
            string mtqe = _settings.QualityEstimations?.Value ?? string.Empty;
            List<string> selectedMTQEKeys = mtqe.Split(',').ToList();
            MTQESelectedItems = selectedMTQEKeys.Where(mt => MTQEMapping.ContainsKey(mt)).Select(mt => MTQEMapping[mt]).ToList();
        }

        public void Save()
        {
            // All writes to the settings values are grouped between BeginEdit and EndEdit.
            _settings.BeginEdit();
            _settings.UseAndCondition.Value = IsBothTranslationStatusAndOriginSelected;
            // Each selected display name is turned back into its key by searching the mapping for
            // that value, and the keys are then comma-joined. For example, "Signed Off" and
            // "Draft" give "ApprovedSignOff,Draft". Names missing from the mapping are skipped,
            // and the order follows the selected list, not the mapping.
            _settings.TranslationStatuses.Value = string.Join(",", TranslationStatusSelectedItems.Where(value => TranslationStatusMapping.ContainsValue(value)).Select(value => TranslationStatusMapping.First(kv => kv.Value == value).Key));
            _settings.TranslationOrigins.Value = string.Join(",", TranslationOriginSelectedItems.Where(value => TranslationOriginMapping.ContainsValue(value)).Select(value => TranslationOriginMapping.First(kv => kv.Value == value).Key));
            _settings.QualityEstimations.Value = string.Join(",", MTQESelectedItems.Where(value => MTQEMapping.ContainsValue(value)).Select(value => MTQEMapping.First(kv => kv.Value == value).Key));
            _settings.Score.Value = MatchValue;
            _settings.EndEdit();

            // Subtask changes happen only for a project template; any other configuration keeps
            // just the settings written above.
            if (_projectTemplate != null)
            {            
                if (IsBatchTaskEnabled)
                {
                    // The task is appended only when it is absent, so saving twice never adds it
                    // twice. The appended object is the workflow's automatic task template that
                    // has the segment lock Id.
                    if (!_projectTemplate.StartTaskTemplate.SubTaskTemplates.Any(t => t.Id.Equals(SegmentLockTaskId)))
                    {
                        IAutomaticTaskTemplate segmentLockTask = _projectTemplate.ProjectsProvider.Workflow.AutomaticTaskTemplates
                            .FirstOrDefault(t => t.Id.Equals(SegmentLockTaskId));
                        ITaskTemplate[] newSubTaskTemplates =
                            _projectTemplate.StartTaskTemplate.SubTaskTemplates.Append(segmentLockTask).ToArray();
                        _projectTemplate.StartTaskTemplate.SubTaskTemplates = newSubTaskTemplates;
                    }
                }
                   
                if (!IsBatchTaskEnabled)
                {
                    if (_projectTemplate.StartTaskTemplate.SubTaskTemplates.Any(t => t.Id.Equals(SegmentLockTaskId)))
                    {
                        IAutomaticTaskTemplate segmentLockTask = _projectTemplate.ProjectsProvider.Workflow.AutomaticTaskTemplates
                            .FirstOrDefault(t => t.Id.Equals(SegmentLockTaskId));
                        // The position is found by looking up the workflow's task template object
                        // in the subtask array. A list copy without that entry then replaces the
                        // array.
                        int index = Array.IndexOf(_projectTemplate.StartTaskTemplate.SubTaskTemplates, segmentLockTask);
                        var currentSubTaskTemplates = _projectTemplate.StartTaskTemplate.SubTaskTemplates.ToList();

                        currentSubTaskTemplates.RemoveAt(index);

                        _projectTemplate.StartTaskTemplate.SubTaskTemplates = currentSubTaskTemplates.ToArray();
                    }
                }
            }
        }

        public void Reset()
        {
            // IsBatchTaskEnabled is recomputed from the template's current subtasks, since the
            // template only changes on Save. Each setting is then reset to its default, and
            // LoadValues reloads every property from the settings, which drops unsaved edits in
            // the view.
            IsBatchTaskEnabled = _projectTemplate != null && _projectTemplate.StartTaskTemplate.SubTaskTemplates.Any(t => t.Id.Equals(SegmentLockTaskId));
            _settings.UseAndCondition.Reset();
            _settings.TranslationStatuses.Reset();
            _settings.TranslationOrigins.Reset();
            _settings.QualityEstimations.Reset();
            _settings.Score.Reset();

            LoadValues();
        }

        private void OnSelectedItemsChanged()
        {
            // True only when both the status list and the origin list hold at least one entry.
            AreTranslationStatusAndOriginSelected = TranslationStatusSelectedItems != null
                                                    && TranslationStatusSelectedItems.Any()
                                                    && TranslationOriginSelectedItems != null
                                                    && TranslationOriginSelectedItems.Any();

            // Compares display names, not keys. The match-value control applies only to the
            // Translation Memory and Automated Alignment origins, and the quality estimation list
            // only to Neural Machine Translation. For example, selecting only "Interactive"
            // disables both.
            IsNumericUpDownEnabled = TranslationOriginSelectedItems.Any(item => item == "Translation Memory" || item == "Automated Alignment");

            IsMTQEEnabled = TranslationOriginSelectedItems.Any(item => item == "Neural Machine Translation");
        }
    }
}
