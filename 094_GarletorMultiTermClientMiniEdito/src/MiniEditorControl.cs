using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Browser;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.MiniEditor
{
    /// <summary>
    /// The mini editor's view: a termbase's terms in a browse list beside the entry of the selected term, and a
    /// toolbar to add an entry, edit the one shown, and save or cancel the edit. Entries are read and written through
    /// the termbase of <see cref="ActiveTermbase"/>.
    /// </summary>
    public class MiniEditorControl : UserControl
    {
        private const string DefaultInputModelName = "Default input model";

        private readonly ToolStrip _toolbar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripButton _addButton = new ToolStripButton("Add");
        private readonly ToolStripButton _editButton = new ToolStripButton("Edit");
        private readonly ToolStripButton _saveButton = new ToolStripButton("Save");
        private readonly ToolStripButton _cancelButton = new ToolStripButton("Cancel");
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 150 };
        private readonly MiniEditorTermBrowser _browser;
        private readonly MiniEditorTermViewer _viewer;
        private bool _isEditable = true;

        public MiniEditorControl(ITermbaseInfo activeTermbase, string source, string target)
            : this(new TermbaseStatus(activeTermbase), source, target)
        {
        }

        public MiniEditorControl(ITermbaseInfo activeTermbase, ITermHit activeTerm)
            : this(new TermbaseStatus(activeTermbase), activeTerm)
        {
        }

        /// <summary>
        /// Opens the termbase with a new entry of the source and target terms to complete; with neither term the
        /// editor just shows the termbase.
        /// </summary>
        public MiniEditorControl(TermbaseStatus status, string source, string target)
            : this(status, null)
        {
            if (!string.IsNullOrEmpty(source) || !string.IsNullOrEmpty(target))
            {
                AddTerm(status, source, target);
            }
        }

        public MiniEditorControl(TermbaseStatus status, ITermHit activeTerm)
        {
            _browser = new MiniEditorTermBrowser(this);
            _viewer = new MiniEditorTermViewer(this);

            _toolbar.Items.AddRange(new ToolStripItem[] { _addButton, _editButton, _saveButton, _cancelButton });
            _addButton.Click += (sender, e) => StartNewEntry(string.Empty);
            _editButton.Click += (sender, e) => _viewer.EditStart();
            _saveButton.Click += (sender, e) => SaveTerm();
            _cancelButton.Click += (sender, e) => CancelTerm();

            _browser.List.Dock = DockStyle.Fill;
            _viewer.HtmlView.Dock = DockStyle.Fill;
            _split.Panel1.Controls.Add(_browser.List);
            _split.Panel2.Controls.Add(_viewer.HtmlView);
            Controls.Add(_split);
            Controls.Add(_toolbar);
            Size = new Size(500, 350);

            _viewer.TitleChanged += title => TitleChanged?.Invoke(title);
            _viewer.TermSaved += OnTermSaved;
            _viewer.EditorActivated += OnEditorActivated;

            SetItems(status, activeTerm);
        }

        #region Events

        public event TitleChangedHandler TitleChanged;

        public event TermSavedHandler TermSaved;

        public event EditorActivatedHandler EditorActivated;

        public event TermSelectedHandler TermSelected;

        /// <summary>
        /// Asked first with each key pressed in the entry; the editor handles the key only when the answer is true.
        /// </summary>
        public event PreviewKeyHandler PreviewKey;

        #endregion

        public TermbaseStatus ActiveTermbase => _viewer.ActiveTermbase;

        public bool ShowToolbar
        {
            get { return _toolbar.Visible; }
            set { _toolbar.Visible = value; }
        }

        public bool ShowBrowser
        {
            get { return !_split.Panel1Collapsed; }
            set { _split.Panel1Collapsed = !value; }
        }

        public bool ShowViewer
        {
            get { return !_split.Panel2Collapsed; }
            set { _split.Panel2Collapsed = !value; }
        }

        /// <summary>
        /// False keeps the entries from being added or edited.
        /// </summary>
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                _isEditable = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// The layout the entry is shown in.
        /// </summary>
        public ILayoutDefinition Layout
        {
            get { return ActiveTermbase?.Layout; }
            set
            {
                if (ActiveTermbase != null)
                {
                    ActiveTermbase.Layout = value;
                    _viewer.LayoutChanged(value);
                }
            }
        }

        /// <summary>
        /// The input model whose fields an entry gets for editing, when <see cref="ShowInputModel"/> is on.
        /// </summary>
        public IInputModelDefinition InputModel
        {
            get { return ActiveTermbase?.InputModel; }
            set
            {
                if (ActiveTermbase != null)
                {
                    ActiveTermbase.InputModel = value;
                }
            }
        }

        /// <summary>
        /// On, an edited entry gets the fields of the chosen input model; off, those of the termbase's default one.
        /// </summary>
        public bool ShowInputModel { get; set; }

        /// <summary>
        /// On, a new entry is laid out with the input model even in the default layout.
        /// </summary>
        public bool UseInputModelInDefaultLayout { get; set; }

        public void Activate()
        {
            _browser.Activate();
            _viewer.Activate();
        }

        /// <summary>
        /// False while an entry is being edited: the editor stays active.
        /// </summary>
        public bool Deactivate()
        {
            return !IsEditing();
        }

        public new void Refresh()
        {
            _browser.Refresh();
            _viewer.Refresh();
            base.Refresh();
        }

        public void SetItems(ITermbaseInfo activeTermbase, ITermHit activeTerm)
        {
            SetItems(new TermbaseStatus(activeTermbase), activeTerm);
        }

        /// <summary>
        /// Shows the termbase's terms and the entry of the term; an edit in progress is cancelled first.
        /// </summary>
        public void SetItems(TermbaseStatus activeTermbase, ITermHit activeTerm)
        {
            CancelTerm();
            _browser.ActiveTermbase = activeTermbase;
            _viewer.ActiveTermbase = activeTermbase;
            _viewer.HtmlView.Termbase = activeTermbase;
            JumpToTerm(activeTerm);
        }

        /// <summary>
        /// Selects the term in the list and shows its entry.
        /// </summary>
        public void JumpToTerm(ITermHit activeTerm)
        {
            _browser.ActiveTerm = activeTerm;
            ShowTerm(activeTerm);
        }

        /// <summary>
        /// Starts a new entry in the termbase with the source term in its source index and the target term in its
        /// target index.
        /// </summary>
        public void AddTerm(TermbaseStatus activeTermbase, string source, string target)
        {
            UseTermbase(activeTermbase);
            StartNewEntry(CreateEntryContent(null, source, target));
        }

        public void SaveTerm()
        {
            _viewer.EditSave();
        }

        public void CancelTerm()
        {
            _viewer.EditCancel();
        }

        public bool IsEditing()
        {
            return _viewer.EditorActive;
        }

        /// <summary>
        /// Shows the term's entry and starts editing it.
        /// </summary>
        public void EditTerm(TermbaseStatus activeTermbase, ITermHit term)
        {
            UseTermbase(activeTermbase);
            JumpToTerm(term);
            if (_isEditable)
            {
                _viewer.EditStart();
            }
        }

        /// <summary>
        /// Starts a new entry as a copy of the term's entry (an empty one without a term) with the new source and
        /// target terms added.
        /// </summary>
        public void AddAndEditTerm(TermbaseStatus activeTermbase, ITermHit term, string newSource, string newTarget)
        {
            UseTermbase(activeTermbase);
            JumpToTerm(term);
            StartNewEntry(CreateEntryContent(_viewer.ActiveEntry, newSource, newTarget));
        }

        private void UseTermbase(TermbaseStatus activeTermbase)
        {
            if (activeTermbase != null && (ActiveTermbase == null || ActiveTermbase.Id != activeTermbase.Id))
            {
                SetItems(activeTermbase, null);
            }
        }

        private void StartNewEntry(string content)
        {
            if (_isEditable && !IsEditing())
            {
                _viewer.EditNew(content);
            }
        }

        /// <summary>
        /// The entry XML of a new entry: the entry copied (without its id), with the source term added to the source
        /// index and the target term to the target index.
        /// </summary>
        private string CreateEntryContent(IEntry copyOf, string source, string target)
        {
            EntryEntity entry = copyOf == null ? new EntryEntity() : EntryXmlProcessor.GetEntryEntity(copyOf.Content.Content);
            entry.Id = 0;
            AddTerm(entry, ActiveTermbase.Source, source);
            AddTerm(entry, ActiveTermbase.Target, target);
            return EntryXmlProcessor.ToXml(entry);
        }

        private static void AddTerm(EntryEntity entry, IIndex index, string term)
        {
            if (string.IsNullOrEmpty(term) || index == null)
            {
                return;
            }
            EntryIndexEntity entryIndex = entry.Indexes.Find(i => i.Label == index.Label);
            if (entryIndex == null)
            {
                entryIndex = new EntryIndexEntity(index.Label, index.Locale);
                entry.Indexes.Add(entryIndex);
            }
            entryIndex.Terms.Add(new EntryTermEntity(term));
        }

        private void ShowTerm(ITermHit term)
        {
            _viewer.ActiveTerm = term;
            _viewer.Show();
        }

        /// <summary>
        /// A term picked in the list is shown, unless an entry is being edited.
        /// </summary>
        private void OnTermPicked(ITermHit term)
        {
            if (IsEditing())
            {
                return;
            }
            ShowTerm(term);
            TermSelected?.Invoke(term);
        }

        /// <summary>
        /// A saved entry is listed and selected, and reported.
        /// </summary>
        private void OnTermSaved(ITermHit term)
        {
            ITermHit saved = _viewer.ActiveEntry == null || ActiveTermbase == null
                ? term
                : TermHit.FromEntry(ActiveTermbase.Id, ActiveTermbase.Source.Label, _viewer.ActiveEntry) ?? term;
            _browser.Refresh(true);
            JumpToTerm(saved);
            TermSaved?.Invoke(saved);
        }

        private void OnEditorActivated(bool active)
        {
            UpdateButtons();
            EditorActivated?.Invoke(active);
        }

        private void UpdateButtons()
        {
            bool editing = _viewer.EditorActive;
            _addButton.Enabled = _isEditable && !editing;
            _editButton.Enabled = _isEditable && !editing;
            _saveButton.Enabled = editing;
            _cancelButton.Enabled = editing;
        }

        /// <summary>
        /// The key goes to the host first; Ctrl+S saves and Escape cancels an edit.
        /// </summary>
        private void OnEditorKeyPress(Keys keys)
        {
            if (PreviewKey != null && !PreviewKey(keys))
            {
                return;
            }
            if (keys == (Keys.Control | Keys.S))
            {
                SaveTerm();
            }
            else if (keys == Keys.Escape)
            {
                CancelTerm();
            }
        }

        /// <summary>
        /// The mini editor's list of the termbase's terms.
        /// </summary>
        private class MiniEditorTermBrowser : TermBrowser
        {
            private readonly MiniEditorControl _owner;

            public MiniEditorTermBrowser(MiniEditorControl owner)
            {
                _owner = owner;
            }

            public override bool EditorActive
            {
                get { return _owner.IsEditing(); }
                set { _owner._viewer.EditorActive = value; }
            }

            public override void Refresh()
            {
                Refresh(false);
            }

            /// <summary>
            /// Fills the list around the active term; nothing without a termbase or a live connection to it.
            /// </summary>
            public override void Refresh(bool fullRefresh)
            {
                if (ActiveTermbase == null || !TermbaseUtilities.CheckTermbaseConnection(ActiveTermbase, true))
                {
                    return;
                }

                SetRightToLeft();
                _Calculator.InitialiseForTermbase(ActiveTermbase);
                _InternalChange = true;
                _Calculator.ShowTerm(ActiveTerm, fullRefresh);
                _InternalChange = false;
            }

            protected override void AddEventHandlers()
            {
                _List.OpenWindowRequest += OpenWindowRequest;
                _List.RightClick += RightClick;
            }

            protected override void OpenWindowRequest(ITermHit term, bool newWindow)
            {
                _ActiveTerm = term;
                _owner.OnTermPicked(term);
            }

            /// <summary>
            /// Shows the term's entry and the host's shortcut menu, when it gave one.
            /// </summary>
            protected override void RightClick(ITermHit hit)
            {
                if (hit != null)
                {
                    OpenWindowRequest(hit, false);
                }
                _ContextMenu?.Show();
            }
        }

        /// <summary>
        /// The mini editor's view of the entry of the term shown, where it is edited.
        /// </summary>
        private class MiniEditorTermViewer : TermViewer
        {
            private readonly MiniEditorControl _owner;

            public MiniEditorTermViewer(MiniEditorControl owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// The mini editor has this one viewer.
            /// </summary>
            protected override bool Active => true;

            public override bool EditorActive
            {
                get { return _EditorActive; }
                set
                {
                    _EditorActive = value;
                    FireEditorActivatedEvent(value);
                }
            }

            /// <summary>
            /// Shows the entry in the termbase's layout, source index first; a blank page without an entry. An entry
            /// being edited is left as it is.
            /// </summary>
            public override void Refresh()
            {
                if (_EditorActive)
                {
                    return;
                }

                string html = GetBlankHtml();
                if (ActiveEntry != null && ActiveTermbase?.Layout != null)
                {
                    string source = ActiveTermbase.Source.Label;
                    string target = ActiveTermbase.Target.Label == source ? string.Empty : ActiveTermbase.Target.Label;
                    html = ActiveEntry.ApplyLayout(source, target, string.Empty, (LayoutDefinition)ActiveTermbase.Layout);
                }
                HtmlView.SetHtml(html);
                UpdateTitle();
            }

            public override void Show()
            {
                StoreTermbaseForTerm();
            }

            /// <summary>
            /// Deletes the entry shown from its termbase.
            /// </summary>
            public override bool Remove()
            {
                if (ActiveEntry == null || _EditorActive)
                {
                    return false;
                }
                IEntry entry = ActiveEntry;
                entry.Delete();
                ActiveTerm = null;
                ActiveEntry = null;
                FireTermDeletedEvent(entry);
                Refresh();
                return true;
            }

            public override void EditStart()
            {
                if (!_EditorActive && _owner.IsEditable)
                {
                    StartEdit();
                }
            }

            public void EditNew(string content)
            {
                StartNewEdit(content);
            }

            public override void EditSave()
            {
                EditSave(1);
            }

            public override void EditCut()
            {
                HtmlView.ExecCommand("cut");
            }

            public override void EditCopy()
            {
                HtmlView.ExecCommand("copy");
            }

            public override void EditPaste()
            {
                HtmlView.ExecCommand("paste");
            }

            public override void EditCopyField()
            {
                HtmlView.InvokeScript("copySavedFieldTextToClipboard");
            }

            public override void EditorKeyPress(Keys keys)
            {
                _owner.OnEditorKeyPress(keys);
            }

            protected override void AddEventHandlers()
            {
                HtmlView.EditorKeyPress += EditorKeyPress;
                HtmlView.EditorRightClick += EditorRightClick;
                HtmlView.EditStart += EditStart;
                HtmlView.ZoomChange += ZoomChange;
            }

            protected override void Zoom(int percent)
            {
                HtmlView.Zoom = percent;
            }

            /// <summary>
            /// Zooms by the difference, between 30% and 300%.
            /// </summary>
            protected override void ZoomChange(int difference)
            {
                HtmlView.Zoom = Math.Max(30, Math.Min(300, HtmlView.Zoom + difference));
            }

            protected override void EditorRightClick()
            {
                ContextMenu?.Show();
            }

            protected override void CloseCurrentWindow()
            {
                _owner.FindForm()?.Close();
            }

            /// <summary>
            /// The content with the fields of the chosen input model, or of the termbase's default one.
            /// </summary>
            protected override string ApplyInputModel(string content)
            {
                string dummyEntry;
                string schema;
                if (_owner.ShowInputModel && ActiveTermbase.InputModel != null)
                {
                    dummyEntry = ActiveTermbase.InputModel.GetDummyEntry();
                    schema = ActiveTermbase.InputModel._GetSchema();
                }
                else
                {
                    dummyEntry = ActiveTermbase.Termbase.InputModelDefinitions[DefaultInputModelName].GetDummyEntry();
                    schema = ActiveTermbase.Termbase.Definition._Schema;
                }
                MultiTermCppBridge.MultiTermCppBridge.MergeItems(ref content, dummyEntry, schema, TermUtilities.GetCurrentUser(ActiveTermbase), true);
                return content;
            }

            /// <summary>
            /// The mini editor merges no entries, so a save leaves nothing else to do.
            /// </summary>
            protected override void HandleEntrySaved(bool entrySaved)
            {
                _MergeEntries = null;
            }
        }
    }
}
