using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.MiniEditor;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Client.TerminologyProvider.Permission;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core.Exceptions;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
    // The provider API's entry (the provider's own namespace Entry would hide it), the client's termbase and the
    // engine's input model.
    using Entry = Garletor.Terminology.TerminologyProvider.Core.Entry;
    using ITermbaseInfo = Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo;
    using IInputModelDefinition = Garletor.MultiTerm.TMO.Interop.IInputModelDefinition;

    /// <summary>
    /// Implementation of a WinForms Control to be used for the UI element of a TerminologyProvider
    /// </summary>
    [TerminologyProviderViewerWinFormsUI(Id = "MultiTermViewerWinFormsUI", Name = "MultiTerm Terminology Provider Viewer")]
    public partial class MultiTermViewerWinFormsUI : ITerminologyProviderViewerWinFormsUI
    {
        /// <summary>
        /// One loader per provider and language direction, keyed by GetTerminologyProviderId.
        /// Entries are never removed, not even on Release.
        /// </summary>
        private Dictionary<string, MultiTermTermAccessLoader> _termLoaders = new Dictionary<string, MultiTermTermAccessLoader>();
        /// <summary>
        /// Initializes a new instance of the MultiTermViewerWinFormsUI class
        /// </summary>
        public MultiTermViewerWinFormsUI()
        {
            // Input model and layout are kept per termbase, so each termbase keeps its last choice
            // when the editor switches between them.
            _termbaseInputModelMap = new Dictionary<string, IInputModelDefinition>();
            _termbaseLayoutMap = new Dictionary<string, ILayoutDefinition>();
        }

        /// <summary>
        /// Gets the Terminology Provider UI control that will be displayed
        /// </summary>
        public Control Control
        {
            get 
            {
                // The getter has side effects. It builds the editor on first access and reloads
                // its items when another termbase, or the same termbase with other locales, is
                // active. With a null _termbaseInfo the editor reference is dropped and null is returned.
                if (_miniEditor == null || DifferentLanguageDirection(_termbaseInfo)
                    || (_termbaseInfo != null && _miniEditor.ActiveTermbase.Id != _termbaseInfo.Id))
                {
                    SetMiniEditorItems(_termbaseInfo);
                }

                return _miniEditor?.Control;
            }
        }

        /// <summary>
        /// Gets an indicator of this instance's initialized state; when True, this instance has been initialized by calling
        /// Initialize.
        /// </summary>
        public bool Initialized { get; private set; }


        private Entry _selectedTerm;
        /// <summary>
        /// Gets the Entry currently selected in the control
        /// </summary>
        public Entry SelectedTerm
        {
            get { return _selectedTerm; }
            set
            {
                _selectedTerm = value;
                // The event is raised on every assignment, even when the same entry is assigned
                // again.
                OnSelectedTermChanged(_selectedTerm);
            }
        }

        /// <summary>
        /// Gets an indication of whether it is possible to add a term from this control.
        /// </summary>
        bool ITerminologyProviderViewerWinFormsUI.CanAddTerm
        {
            get { return CanAddTerm(); }
        }

        /// <summary>
        /// Gets an indication of whether the mini editor is currently editing a term.
        /// </summary>
        bool ITerminologyProviderViewerWinFormsUI.IsEditing
        {
            // False when no editor has been created yet.
            get { return _miniEditor?.IsEditing() ?? false; }
        }

        /// <summary>
        /// Event fired after a term has been changed in the mini editor.
        /// </summary>
        public event EventHandler TermChanged;

        /// <summary>
        /// Event fired when the selected term has changed (i.e. the SelectedTerm property changed)
        /// </summary>
        public event EventHandler<EntryEventArgs> SelectedTermChanged;


        /// <summary>
        /// Called to check if a given terminology base Uri is supported by this control.
        /// </summary>
        /// <param name="terminologyProviderUri">A terminology base Uri to check for support.</param>
        /// <returns>True if the given terminology base is supported, otherwise False.</returns>
        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return FileBasedMultiTermTerminologyProvider.SupportsUri(terminologyProviderUri) || ServerBasedMultiTermTerminologyProvider.SupportsUri(terminologyProviderUri);
        }

        /// <summary>
        /// Initializes the control
        /// </summary>
        /// <param name="terminologyProvider">The terminology provider for this control</param>
        /// <param name="source">The source culture when search for related terms</param>
        /// <param name="target">The target culture when search for related terms</param>
        public void Initialize(ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target)
        {
            // Later calls are ignored until Release, so switching provider or languages requires
            // Release first.
            if (!Initialized)
            {
                Initialized = true;
                _terminologyProvider = terminologyProvider;
                _sourceLanguage = source;
                _targetLanguage = target;

                _termbaseInfo = GetTermAccessLoader();
            }
        }

        /// <summary>
        /// Release the resources
        /// </summary>
        public void Release()
        {
            // Only the flag is cleared. The editor, the loader cache and the stored layouts
            // survive, so a later Initialize with the same provider and languages reuses the
            // cached loader.
            Initialized = false;
        }

        /// <summary>
        /// Display the specified Entry in the control.
        /// </summary>
        /// <param name="entry">The entry to display in the terminology base explorer.</param>
        public void JumpToTerm(Entry entry)
        {
            ITermHit th = TermHitFromEntry(entry, _terminologyProvider, _sourceLanguage);
            ITermbaseInfo termbaseInfo = GetTermAccessLoader();
            JumpToTerm(new TermbaseStatus(termbaseInfo), th);       
        }


        /// <summary>
        /// Add the specified source and target terms to the terminology base in the control's context.
        /// </summary>
        /// <param name="source">The source term to add to the terminology base.</param>
        /// <param name="target">The target term to add to the terminology base.</param>
        public void AddTerm(string source, string target)
        {
            AddTerm(_termbaseInfo, source, target);
        }

        /// <summary>
        /// Edit the specified Entry in the control.  For this control, editing is not supported.
        /// </summary>
        /// <param name="term">The Entry to edit.</param>
        public void EditTerm(Entry term)
        {
        }

        /// <summary>
        /// Adds a term and brings the editor to a mode in which term details and dictionary selection can be modified before saving the added term.
        /// Saving the term is actually needed to return it from the Add method.
        /// </summary>
        /// <param name="term">The record identifier of the term to edit.</param>
        /// <param name="source">initial source term</param>
        /// <param name="target">initial target term</param>
        public void AddAndEditTerm(Entry term, String source, String target)
        {
            ITermHit th = TermHitFromEntry(term, _terminologyProvider, _sourceLanguage);

            ITermbaseInfo termAccessLoader = GetTermAccessLoader();
            AddAndEditTerm(termAccessLoader, th, source, target);
        }

        /// <summary>
        /// Cancels a term previously "opened" by a call to AddAndEditTerm (which brings up decisions like the dictionary selection and NPWC).
        /// This method returns the editor to its general "non-editing" mode.  The temporarily added term is removed from the terminology base.
        /// </summary>
        public void CancelTerm()
        {
            _miniEditor?.CancelTerm();
        }
        
        /// <summary>
        /// Saves a term added with AddTerm or AddAndEditTerm to the terminology base.
        /// This method must also be called when the results of Open/Edit/Save are changed and the resulting terms should go into the terminology base.
        /// </summary>
        public void SaveTerm()
        {
            _miniEditor?.SaveTerm();
        }

        /// <summary>
        /// Set the mini editor items (source term, target term) in the mini editor control, based on a given ITermbaseInfo and the selected term.
        /// If no termbase info is given, the mini editor is closed.
        /// </summary>
        /// <param name="termbaseInfo">The termbase info to use when setting the mini editor's items.</param>
        private void SetMiniEditorItems(Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo termbaseInfo)
        {
            ITermHit taHit = TermHitFromEntry(SelectedTerm, _terminologyProvider, _sourceLanguage);
            if (termbaseInfo != null)
                SetMiniEditorItems(termbaseInfo, taHit);
            else
                CloseMinieditor();
        }

        /// <summary>
        /// Set the mini editor items (source term, target term) in the mini editor control, based on a given ITermbaseInfo and ITermHit.
        /// If there's a mini editor with a different termbaseInfo or language direction, the items will be set using the SetItems method of the mini
        /// editor control; if there's a mini editor with the same termbaseInfo, a JumpToTerm will be executed; if there
        /// is no mini editor at all, a new one will be created and the item's set.
        /// </summary>
        /// <param name="termbaseInfo">The termbase info to use when setting the mini editor's items.</param>
        /// <param name="taHit">The term hit info to use when setting the mini editor's source and target terms.</param>
        private void SetMiniEditorItems(Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo termbaseInfo, ITermHit taHit)
        {
            if (_miniEditor == null) //first time access
            {
                _miniEditor = new MiniEditor.MiniEditor(termbaseInfo, taHit);
                _miniEditor.TermSaved += OnTermSaved;
                _miniEditor.ShowInputModel = true;
                _miniEditor.TermSelected += OnTermSelected;
                _miniEditor.Activate();
                RestoreCatalogObjects(termbaseInfo.Id);
            }
            else
            {
                // Stores the outgoing termbase's input model and layout so they come back when
                // that termbase is shown again.
                SaveCatalogObjects(_miniEditor.ActiveTermbase.Id);
                if (_miniEditor.ActiveTermbase.Id != termbaseInfo.Id || DifferentLanguageDirection(termbaseInfo))
                {
                    _miniEditor.SetItems(termbaseInfo, taHit);
                }
                else
                {
                    _miniEditor.JumpToTerm(taHit);
                }
                // Runs after SetItems or JumpToTerm so the values stored for termbaseInfo are the
                // ones left in effect.
                RestoreCatalogObjects(termbaseInfo.Id);
            }
        }

        /// <summary>
        /// Closes the miniEditor
        /// </summary>
        private void CloseMinieditor()
        {
            // Only the reference is dropped; the next Control access builds a new editor.
            _miniEditor = null;
        }

        /// <summary>
        /// True only when the editor shows the same termbase Id with a different source or target
        /// locale. A different Id returns false here because callers compare Ids separately. A null
        /// argument or no editor also returns false.
        /// </summary>
        private bool DifferentLanguageDirection(ITermbaseInfo termbaseInfo)
        {
            if (termbaseInfo == null || _miniEditor == null)
            {
                return false;
            }

            return _miniEditor.ActiveTermbase.Id == termbaseInfo.Id 
                && (_miniEditor.ActiveTermbase.Source.Locale != termbaseInfo.Source.Locale || _miniEditor.ActiveTermbase.Target.Locale != termbaseInfo.Target.Locale);
        }

        /// <summary>
        /// Fired if the term was changed
        /// </summary>
        private void OnTermChanged()
        {
            TermChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnTermSaved(ITermHit term)
        {
            OnTermChanged();
        }

        private void OnTermSelected(ITermHit term)
        {
            if (term == null)
                return;

            // The Id was written with the invariant culture in TermHitFromEntry, so it parses back
            // to the entry number; a non-numeric Id throws FormatException. With no provider the
            // selection becomes null and SelectedTermChanged still fires.
            int entryId = int.Parse(term.Id, CultureInfo.InvariantCulture);
            SelectedTerm = _terminologyProvider?.GetEntry(entryId);
        }

        /// <summary>
        /// Gets an ITermHit based on a Entry object; this method is used to convert Entry objects into ITermHit objects so that we can
        /// use the same methods in this class as the ones that are used by older translation applications.
        /// </summary>
        /// <param name="entry">The entry to convert into an ITermHit object.</param>
        /// <param name="termbase">The termbase that holds the entry.</param>
        /// <param name="language">The CultureCode that represents the selected language.</param>
        /// <returns>An ITermHit representing the Entry object and its corresponding language.</returns>
        private static ITermHit TermHitFromEntry(Entry entry, ITerminologyProvider termbase, CultureCode language)
        {
            // A null entry gives a null hit, which callers pass on to the editor as is.
            if (entry == null)
                return null;

            // Picks the entry language whose locale equals language; when none matches, Text
            // becomes empty.
            EntryLanguage el = GetEntryLanguage(entry, language);
            EntryTerm et = el?.Terms.FirstOrDefault();
            string termbaseName = string.Empty;
            if (termbase != null)
            {
                // File-based providers are identified by Id, all others by Name.
                termbaseName = termbase is FileBasedMultiTermTerminologyProvider ? termbase.Id : termbase.Name;
            }

            return new TermHit
            {
                // translate the entry into a term hit based on the language of interest
                Id = entry.Id.ToString(CultureInfo.InvariantCulture),
                Score = 0,
                Text = et?.Value ?? string.Empty,
                Termbase = termbaseName,
                MatchesFilter = false,
                Index = termbase?.GetLanguages().FirstOrDefault()?.Name
            };
        }

        /// <summary>
        /// Replaces the JumpToTerm on the Edit form. If the control has not been created yet it creates
        /// a new MiniEditor for the given termbase. If the given termbase differs from the one active in the editor,
        /// the editor's items are set from the termbase and term hit; otherwise the editor jumps to the given term.
        /// </summary>
        /// <param name="termbaseStatus">The termbase from where the termhit comes from.</param>
        /// <param name="term">An ITermHit object that holds a single term.</param>
        private void JumpToTerm(TermbaseStatus termbaseStatus, ITermHit term)
        {
            //If the Mini-editor control is not there, create one
            if (Control == null)
            {                
                _miniEditor = new MiniEditor.MiniEditor(termbaseStatus, null) { ShowInputModel = true };
                _miniEditor.Activate();
            }

            // On the first jump the editor's active termbase becomes the key under which its
            // current settings are saved.
            if (_currentTermbase == null && _miniEditor.ActiveTermbase != null)
            {
                _currentTermbase = _miniEditor.ActiveTermbase.Id;
            }

            SaveCatalogObjects(_currentTermbase);
            // Only the termbase Id decides between reloading and jumping here; a locale change on
            // the same termbase leads to JumpToTerm.
            if (_miniEditor.ActiveTermbase != null && _miniEditor.ActiveTermbase.Id != termbaseStatus.Id)
            {
                _miniEditor.SetItems(termbaseStatus, term);
            }
            else
            {

                _miniEditor.JumpToTerm(term);
            }
            RestoreCatalogObjects(termbaseStatus.Id);
            // Remembered as the key for saving settings on the next jump.
            _currentTermbase = termbaseStatus.Id;
        }

        /// <summary>
        /// Settings are keyed by termbase Id, and a later save overwrites the earlier one. A null
        /// key is skipped because Dictionary rejects null keys. The editor must already exist.
        /// </summary>
        private void SaveCatalogObjects(string termbaseName)
        {
            if (termbaseName == null)
            {
                return;
            }
            _termbaseInputModelMap[termbaseName] = _miniEditor.InputModel;
            _termbaseLayoutMap[termbaseName] = _miniEditor.Layout;
        }

        /// <summary>
        /// Only values saved earlier are applied; otherwise the editor keeps its current ones.
        /// termbaseName must not be null, since ContainsKey throws on a null key.
        /// </summary>
        private void RestoreCatalogObjects(string termbaseName)
        {
            if (_termbaseLayoutMap.ContainsKey(termbaseName))
            {
                _miniEditor.Layout = _termbaseLayoutMap[termbaseName];
            }
            if (_termbaseInputModelMap.ContainsKey(termbaseName))
            {
                _miniEditor.InputModel = _termbaseInputModelMap[termbaseName];
            }
        }


        /// <summary>
        /// Adds a Term to the active termbase of the minieditor
        /// </summary>
        /// <param name="termbaseInfo">The termbase to use when adding the new term.</param>
        /// <param name="source">The new source term to add.</param>
        /// <param name="target">The new target term to add.</param>
        private void AddTerm(ITermbaseInfo termbaseInfo, string source, string target)
        {
            if (_miniEditor == null) //first time access
            {
                _miniEditor = new MiniEditor.MiniEditor(termbaseInfo, null) {ShowInputModel = true};
                _miniEditor.Activate();
            }
            else if (_miniEditor.ActiveTermbase.Id != termbaseInfo.Id)
            {
                _miniEditor.SetItems(termbaseInfo, null);
            }

            RestoreCatalogObjects(termbaseInfo.Id);
            // After SetItems the active termbase matches termbaseInfo, so the term goes to that
            // termbase.
            _miniEditor.AddTerm(_miniEditor.ActiveTermbase, source, target);
        }

        /// <summary>
        /// Adds a term and brings the editor to a mode in which term details and dictionary selection can be modified before saving the added term.
        /// Saving the term is actually needed to return it from the Add method.
        /// </summary>
        /// <param name="termbaseInfo">The termbase to use when adding the new term.</param>
        /// <param name="term">The record identifier of the term to edit.</param>
        /// <param name="source">initial source term</param>
        /// <param name="target">initial target term</param>
        private void AddAndEditTerm(ITermbaseInfo termbaseInfo, ITermHit term, string source, string target)
        {
            if (_miniEditor == null) //first time access
            {
                _miniEditor = new MiniEditor.MiniEditor(termbaseInfo, null) { ShowInputModel = true };
                _miniEditor.Activate();
            }
            else if (_miniEditor.ActiveTermbase.Id != termbaseInfo.Id)
            {
                _miniEditor.SetItems(termbaseInfo, null);
            }

            RestoreCatalogObjects(termbaseInfo.Id);
            _miniEditor.AddAndEditTerm(_miniEditor.ActiveTermbase, term, source, target);
        }

        /// <summary>
        /// Returns the termbase info of the cached loader for the current provider and language
        /// direction, creating and initializing the loader on first use.
        /// </summary>
        private ITermbaseInfo GetTermAccessLoader()
        {
            string key = GetTerminologyProviderId();
            if(!_termLoaders.ContainsKey(key))
            {
                MultiTermTermAccessLoader loader = CreateTermLoader();
                _termLoaders[key] = loader;
            }

            return _termLoaders[key].TermbaseInfo;
        }

        private string GetTerminologyProviderId()
        {
            // Cache key for one provider and language direction. For example, provider Id "tb1"
            // with en-US to de-DE gives "tb1_en-US_de-DE". Needs Initialize to have set the
            // provider and both languages.
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", _terminologyProvider.Id, _sourceLanguage.Name, _targetLanguage.Name);
        }

        private MultiTermTermAccessLoader CreateTermLoader()
        {
            MultiTermTermAccessLoader loader = new MultiTermTermAccessLoader();
            loader.Initialize(_terminologyProvider, _sourceLanguage.Name, _targetLanguage.Name);
            return loader;
        }

        internal IInputModelDefinition GetSelectedInputModel()
        {
            return _miniEditor?.InputModel;
        }

        private void OnSelectedTermChanged(Entry entry)
        {
            SelectedTermChanged?.Invoke(this, new EntryEventArgs(entry));
        }

        private ITerminologyProvider _terminologyProvider;
        private CultureCode _sourceLanguage;
        private CultureCode _targetLanguage;

        private string _currentTermbase;
        private readonly Dictionary<string, IInputModelDefinition> _termbaseInputModelMap;
        private readonly Dictionary<string, ILayoutDefinition> _termbaseLayoutMap;
        private bool CanAddTerm()
        {
            // No adding before both this control and the provider are initialized.
            if (!Initialized || !_terminologyProvider.IsInitialized)
            {
                return false;
            }

            if (_terminologyProvider is ServerBasedMultiTermTerminologyProvider)
            {
                var multiTermProvider = _terminologyProvider as IMultiTermTerminologyProvider;
                if (multiTermProvider != null)
                {
                    var accessPermission = multiTermProvider.GetAccessPermissions();
                    // When an input model is mandatory, adding depends only on a non-default model
                    // being selected; index and entry class write rights are not checked in that
                    // branch.
                    if (accessPermission.MustUseInputModel)
                    {
                        return IsNotDefaultSelectedInputModel(multiTermProvider.GetInputModelDefinitions());
                    }
                    return TermbaseHasWritePermission(accessPermission);
                }

                // A server provider that is not an IMultiTermTerminologyProvider cannot add terms.
                return false;
            }

            // Any provider type other than Server allows adding once initialized.
            return true;
        }

        /// <summary>
        /// False when there is no editor or its input model is not an IInputModelDefinition.
        /// SingleOrDefault throws if more than one model is marked default. With no default, any
        /// selected model with a non-null name counts as non-default.
        /// </summary>
        private bool IsNotDefaultSelectedInputModel(IList<Garletor.Terminology.TerminologyProvider.Core.IInputModelDefinition> inputModelDefinitions)
        {
            var selectedInputModel = GetSelectedInputModel();
            if (selectedInputModel == null)
            {
                return false;
            }

            var defaultInputModel = inputModelDefinitions.SingleOrDefault(m => m.IsDefault)?.Name;
            return !Equals(selectedInputModel.Name, defaultInputModel);
        }

        private bool TermbaseHasWritePermission(IAccessPermission accessPermission)
        {
            if (_termbaseInfo == null)
                return false;

            // At least one writable index whose label matches the termbase's source or target
            // language is required.
            bool hasAppropriateIndexAndWritePermission = accessPermission.IndexesPermissions.Any(
                            index => (index.Label == _termbaseInfo.Source.Language ||
                                      index.Label == _termbaseInfo.Target.Language)
                                     && index.Write);

            if (hasAppropriateIndexAndWritePermission)
            {
                // An empty entry class permission list allows adding; otherwise one writable entry
                // class is enough.
                return accessPermission.EntryClassesPermissions.Count == 0 ||
                       accessPermission.EntryClassesPermissions.Any(ecp => ecp.Write);
            }
            
            return false;
        }

        private static EntryLanguage GetEntryLanguage(Entry entry, CultureCode language)
        {
            return entry.Languages.FirstOrDefault(l => l.Locale.Equals(language));
        }
    }
}
