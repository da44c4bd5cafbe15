/*
 * Connects a terminology provider to a mini editor control for viewing, adding and editing
 * termbase entries in a WinForms host. Initialize stores the provider and the source and target
 * languages and loads a cached TermbaseInfo for that trio. The Control getter, JumpToTerm, AddTerm
 * and AddAndEditTerm then create the shared editor on first use, or point it at another termbase
 * or language direction. When the editor switches termbases, the current termbase's input model
 * and layout are kept in per-termbase maps and the target termbase's are put back afterwards.
 * Editor events become TermChanged and SelectedTermChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Terminology.FileTermbase;
using Garletor.TranslationStudio.Terminology.ServerTermbase;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Base;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.MiniEditor;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TerminologyProvidersUI;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer
{
    public class TermViewerWinFormsUI : ITerminologyProviderViewerWinFormsUI
    {
        #region Properties
        private MiniEditorControl _miniEditorControl;
        private Entry _selectedTerm;
        private ITermbaseViewerTerminologyProvider _termbaseViewerTerminologyProvider;
        private CultureCode _sourceLanguage;
        private CultureCode _targetLanguage;
        /// <summary>
        /// Id of the termbase whose settings were last restored by JumpToTerm. It is null until the
        /// first jump, and it is the key that settings are saved under before a switch.
        /// </summary>
        private string _currentTermbase;
        /// <summary>
        /// Keyed by termbase Id, this map and the layout map hold each termbase's last input model
        /// and layout, so switching back restores them.
        /// </summary>
        private readonly Dictionary<string, IInputModelDefinition> _termbaseInputModelMap;
        private readonly Dictionary<string, ILayoutDefinition> _termbaseLayoutMap;
        /// <summary>
        /// Cache keyed by provider Id, source name and target name, filled by GetTermbaseInfo.
        /// </summary>
        private readonly Dictionary<string, TermbaseInfo> _termbaseInfos;
        /// <summary>
        /// Info for the languages passed to Initialize; null until Initialize runs.
        /// </summary>
        private TermbaseInfo _termbaseInfo;

        public TermViewerWinFormsUI()
        {
            _termbaseInfos = new Dictionary<string, TermbaseInfo>();
            _termbaseInputModelMap = new Dictionary<string, IInputModelDefinition>();
            _termbaseLayoutMap = new Dictionary<string, ILayoutDefinition>();
        }

        public Control Control
        {
            // Builds the editor on first access, or rebuilds it when it shows the same termbase in
            // another language pair. When _termbaseInfo is null, SetMiniEditorItems clears the
            // field, so this returns null.
            get
            {
                if (_miniEditorControl == null || DifferentLanguageDirection(_termbaseInfo))
                {
                    SetMiniEditorItems(_termbaseInfo);
                }

                return _miniEditorControl;
            }
        }

        public bool Initialized { get; private set; }

        public Entry SelectedTerm
        {
            get => _selectedTerm;
            // Raises SelectedTermChanged on every assignment, even when the same entry is assigned
            // again.
            set
            {
                _selectedTerm = value;
                OnSelectedTermChanged(_selectedTerm);
            }
        }

        public bool CanAddTerm
        {
            // Non-enterprise providers allow adding once both this UI and the provider are
            // initialized. For an enterprise termbase that requires an input model, the editor's
            // selected model must not be the default one. Otherwise, write permission on the
            // current languages decides.
            get
            {
                if (!Initialized || !_termbaseViewerTerminologyProvider.IsInitialized)
                {
                    return false;
                }

                if (_termbaseViewerTerminologyProvider.Type != TerminologyProviderType.EnterpriseTermbase)
                {
                    return true;
                }

                var accessPermission = _termbaseViewerTerminologyProvider.AccessPermissions;

                if (accessPermission.MustUseInputModel)
                {
                    return IsNotDefaultSelectedInputModel(_termbaseViewerTerminologyProvider.InputModelDefinitions);
                }

                return TermbaseHasWritePermission(accessPermission);
            }
        }

        bool ITerminologyProviderViewerWinFormsUI.IsEditing => _miniEditorControl != null && _miniEditorControl.IsEditing();

        #endregion Properties

        #region IEvents
        public event EventHandler TermChanged;
        public event EventHandler<EntryEventArgs> SelectedTermChanged;
        #endregion IEvents

        #region IUI methods

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            // Accepts a URI if either the file-based or the server-based provider recognises it.
            return FileBasedTerminologyProvider.SupportsUri(terminologyProviderUri) ||
                   ServerBasedTerminologyProvider.SupportsUri(terminologyProviderUri);
        }

        public void Initialize(ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target)
        {
            // Later calls are ignored until Release resets the flag; after that, a new provider
            // and language pair can be stored.
            if (Initialized)
            {
                return;
            }
            Initialized = true;
            // The provider must implement ITermbaseViewerTerminologyProvider, or the cast throws
            // InvalidCastException.
            _termbaseViewerTerminologyProvider = (ITermbaseViewerTerminologyProvider)terminologyProvider;

            _sourceLanguage = source;
            _targetLanguage = target;
            // Loaded here so the Control getter and AddTerm work against this language pair; the
            // editor itself is not created yet.
            _termbaseInfo = GetTermbaseInfo();
        }

        public void Release()
        {
            // Only the flag is reset; the editor, the caches and the saved layouts are kept.
            Initialized = false;
        }

        public void JumpToTerm(Entry entry)
        {
            // The hit carries the entry's first term in the source language; GetTermbaseInfo
            // returns the cached info for the current provider and languages.
            var termhit = TermHitFromEntry(entry, _termbaseViewerTerminologyProvider, _sourceLanguage);
            var termbaseInfo = GetTermbaseInfo();
            JumpToTerm(termbaseInfo, termhit);
        }

        public void AddTerm(string source, string target)
        {
            // Creates the editor if needed, or repoints it when it shows another termbase, before
            // the source and target text go to the active termbase.
            if (_miniEditorControl == null)
            {
                _miniEditorControl = new MiniEditorControl(_termbaseInfo, null) {ShowInputModel = true};
                _miniEditorControl.Activate();
            }
            else if (_miniEditorControl.ActiveTermbase.Termbase.Id != _termbaseInfo.Termbase.Id)
            {
                _miniEditorControl.SetItems(_termbaseInfo, null);
            }

            // Saves the settings of the termbase last reached by JumpToTerm (skipped while none is
            // recorded), then loads any saved for this one.
            SaveCatalogObjects(_currentTermbase);
            RestoreCatalogObjects(_termbaseInfo.Termbase.Id);

            _miniEditorControl.AddTerm(_miniEditorControl.ActiveTermbase, source, target);
        }

        public void EditTerm(Entry term)
        {
        }

        public void AddAndEditTerm(Entry term, string source, string target)
        {
            // The entry becomes a TermHit so the editor receives it together with the new source
            // and target text.
            var termhit = TermHitFromEntry(term, _termbaseViewerTerminologyProvider, _sourceLanguage);
            var termbaseInfo = GetTermbaseInfo();
            if (_miniEditorControl == null)
            {
                _miniEditorControl = new MiniEditorControl(termbaseInfo, null) {ShowInputModel = true};
                _miniEditorControl.Activate();
            }
            else if (_miniEditorControl.ActiveTermbase.Termbase.Id != termbaseInfo.Termbase.Id)
            {
                _miniEditorControl.SetItems(termbaseInfo, null);
            }

            // Only restores saved settings for this termbase; unlike AddTerm, it stores none
            // first.
            RestoreCatalogObjects(termbaseInfo.Termbase.Id);

            _miniEditorControl.AddAndEditTerm(_miniEditorControl.ActiveTermbase, termhit, source, target);
        }

        public void CancelTerm()
        {
            _miniEditorControl?.CancelTerm();
        }

        public void SaveTerm()
        {
            _miniEditorControl?.SaveTerm();
        }

        #endregion IUI methods

        #region Private methods
        /// <summary>
        /// Called by the Control getter. The first creation also wires TermSaved and TermSelected
        /// and the Activate call. Later calls save the active termbase's settings, then reload the
        /// editor for another termbase or direction, or else just jump to the selected term.
        /// Finally they restore the target's settings. A null info discards the editor.
        /// </summary>
        private void SetMiniEditorItems(TermbaseInfo termbaseInfo)
        {
            if (termbaseInfo != null)
            {
                TermHit term = TermHitFromEntry(SelectedTerm, _termbaseViewerTerminologyProvider, _sourceLanguage);
                if (_miniEditorControl == null)
                {
                    _miniEditorControl = new MiniEditorControl(termbaseInfo, term);
                    _miniEditorControl.TermSaved += OnTermSaved;
                    _miniEditorControl.ShowInputModel = true;
                    _miniEditorControl.TermSelected += OnTermSelected;
                    _miniEditorControl.Activate();
                    RestoreCatalogObjects(termbaseInfo.Termbase.Id);
                }
                else
                {
                    SaveCatalogObjects(_miniEditorControl.ActiveTermbase.Termbase.Id);
                    if (_miniEditorControl.ActiveTermbase.Termbase.Id != termbaseInfo.Termbase.Id ||
                        DifferentLanguageDirection(termbaseInfo))
                    {
                        _miniEditorControl.SetItems(termbaseInfo, term);
                    }
                    else
                    {
                        _miniEditorControl.JumpToTerm(term);
                    }

                    RestoreCatalogObjects(termbaseInfo.Termbase.Id);
                }
            }
            else
            {
                _miniEditorControl = null;
            }
        }

        /// <summary>
        /// True only when the editor shows this same termbase with a different source or target
        /// locale, e.g. active en to de against requested de to en. A different termbase id returns
        /// false; callers check that case separately.
        /// </summary>
        private bool DifferentLanguageDirection(TermbaseInfo termbaseInfo)
        {
            if (termbaseInfo == null || _miniEditorControl == null)
            {
                return false;
            }

            return _miniEditorControl.ActiveTermbase.Termbase.Id == termbaseInfo.Termbase.Id &&
                   (_miniEditorControl.ActiveTermbase.Source.Locale != termbaseInfo.Source.Locale ||
                    _miniEditorControl.ActiveTermbase.Target.Locale != termbaseInfo.Target.Locale);
        }

        private void OnTermSaved(TermHit term)
        {
            // Any save in the editor is reported as TermChanged with no details; the hit itself is
            // not passed on.
            TermChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnTermSelected(TermHit term)
        {
            // A null hit is ignored. Otherwise the full entry is fetched by id and assigned, which
            // raises SelectedTermChanged; the entry is null when no provider is set.
            if (term == null)
            {
                return;
            }
            SelectedTerm = _termbaseViewerTerminologyProvider?.GetEntry(term.Id);
        }

        private void JumpToTerm(TermbaseInfo termbaseInfo, TermHit term)
         {
            // Reading Control may itself create or refresh the editor from _termbaseInfo; only
            // when that yields null is an editor built from the given info.
            if (Control == null)
            {
                _miniEditorControl = new MiniEditorControl(termbaseInfo, null) { ShowInputModel = true };
                _miniEditorControl.Activate();
            }

            // On the first jump no termbase is recorded yet, so the editor's active one is the one
            // whose settings get saved.
            if (_currentTermbase == null && _miniEditorControl.ActiveTermbase != null)
            {
                _currentTermbase = _miniEditorControl.ActiveTermbase.Termbase.Id;
            }

            SaveCatalogObjects(_currentTermbase);

            // A different termbase needs SetItems to reload the editor; for the same one, or with
            // no active termbase, a plain jump to the hit is enough.
            if (_miniEditorControl.ActiveTermbase != null && _miniEditorControl.ActiveTermbase.Termbase.Id != termbaseInfo.Termbase.Id)
            {
                _miniEditorControl.SetItems(termbaseInfo, term);
            }
            else
            {
                _miniEditorControl.JumpToTerm(term);
            }

            RestoreCatalogObjects(termbaseInfo.Termbase.Id);
            // Recording the id lets the next jump or AddTerm save this termbase's settings under
            // the right key.
            _currentTermbase = termbaseInfo.Termbase.Id;
        }

        private void SaveCatalogObjects(string termbaseName)
        {
            // Keys are termbase ids despite the parameter name. A null id means nothing is
            // recorded yet, so nothing is stored; otherwise earlier values are overwritten.
            if (termbaseName == null)
            {
                return;
            }
            _termbaseInputModelMap[termbaseName] = _miniEditorControl.InputModel;
            _termbaseLayoutMap[termbaseName] = _miniEditorControl.Layout;
        }

        private void RestoreCatalogObjects(string termbaseName)
        {
            // Only values saved earlier are applied, so a termbase seen for the first time keeps
            // whatever layout and input model the editor set.
            if (_termbaseLayoutMap.ContainsKey(termbaseName))
            {
                _miniEditorControl.Layout = _termbaseLayoutMap[termbaseName];
            }

            if (_termbaseInputModelMap.ContainsKey(termbaseName))
            {
                _miniEditorControl.InputModel = _termbaseInputModelMap[termbaseName];
            }
        }

        private TermbaseInfo GetTermbaseInfo()
        {
            // For example, provider id tb1 with en-US to de-DE gives key tb1_en-US_de-DE, so later
            // calls with that pair reuse one TermAccessLoader result.
            var termbaseKey = string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", //key: provider_source_target
                    _termbaseViewerTerminologyProvider.Id,
                    _sourceLanguage.Name,
                    _targetLanguage.Name);

            if (!_termbaseInfos.ContainsKey(termbaseKey))
            {
                var newTermbaseInfo = TermAccessLoader.GetTermbaseInfo(_termbaseViewerTerminologyProvider, _sourceLanguage, _targetLanguage);
                _termbaseInfos[termbaseKey] = newTermbaseInfo;
            }

            return _termbaseInfos[termbaseKey];
        }

        private void OnSelectedTermChanged(Entry entry)
        {
            SelectedTermChanged?.Invoke(this, new EntryEventArgs(entry));
        }

        private bool IsNotDefaultSelectedInputModel(List<IInputModelDefinition> inputModelDefinitions)
        {
            // Returns false while no editor exists or no input model is selected.
            if (_miniEditorControl == null)
            {
                return false;
            }

            var selectedInputModel = _miniEditorControl.InputModel;

            if (selectedInputModel == null)
            {
                return false;
            }
            
            // With no definition marked default, the name is compared against null, so any named
            // selection counts as non-default.
            var defaultSelectedInputModel = inputModelDefinitions.SingleOrDefault(m => m.IsDefault);
            return selectedInputModel.Name != defaultSelectedInputModel?.Name;
        }

        private bool TermbaseHasWritePermission(ITermbaseAccessPermissions accessPermission)
        {
            if (_termbaseInfo == null)
            {
                return false;
            }

            //Checks that our current languages are enabled and have write access.
            bool CheckLanguages(IIndexPermissions index) =>
                (index.Label == _termbaseInfo.Source.Name || index.Label == _termbaseInfo.Target.Name) && index.Write;

            // The check needs at least one writable index labelled with the current source or
            // target name before entry classes are considered.
            if(accessPermission.IndexesPermissions.Permissions.Any(CheckLanguages))
            {
                //If we have no rules on entry classes, it means all of them are allowed.
                return accessPermission.EntryClasses.Count == 0 ||
                       accessPermission.EntryClasses.Any(ecp => ecp.Write);
            }

            return false;
        }

        private static TermHit TermHitFromEntry(Entry entry, ITermbaseViewerTerminologyProvider termbase, CultureCode language)
        {
            // Returns null for a null entry, so callers pass null on to the editor as "no term".
            if (entry == null)
            {
                return null;
            }

            // Takes the first language whose locale equals the given one and its first term; Text
            // falls back to empty when either is missing.
            var entryLanguage = entry.Languages.FirstOrDefault(l => l.Locale.Equals(language));
            var entryTerm = entryLanguage?.Terms.FirstOrDefault();
            
            var termbaseName = string.Empty;

            if (termbase != null)
            {
                // File-based termbases are named by Id and others by Name; the name stays empty
                // when no provider is given.
                termbaseName = termbase.Type == TerminologyProviderType.FileBasedTermbase
                    ? termbase.Id
                    : termbase.Name;
            }

            // SourceIndexString is the provider's first language name; the score and filter flag
            // are fixed because the hit comes from an entry, not a search.
            var hit = new TermHit
            {
                Id = entry.Id,
                Score = 0,
                Text = entryTerm?.Value ?? string.Empty,
                TermbaseName = termbaseName,
                MatchesFilter = false,
                SourceIndexString = termbase?.GetLanguages().FirstOrDefault()?.Name
            };
            return hit;
        }
        #endregion Private Methods
    }
}
