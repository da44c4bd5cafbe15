using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    /// <summary>
    /// Shows one entry of a termbase in its HtmlControl and edits it: the term it shows, its entry and termbase,
    /// and the edit cycle (the entry is locked while it is edited, its content handed to the page through the
    /// scripting host, and written back on save). A host decides which viewer is the active one, how the entry
    /// looks and what its commands do.
    /// </summary>
    public abstract class TermViewer : ITermControl
    {
        /// <summary>
        /// What a viewer without an entry shows.
        /// </summary>
        private const string BlankHtml = "<html><body></body></html>";

        private ITermHit _ActiveTerm;
        private bool _EventHandlersAdded;

        /// <summary>
        /// True until the viewer is first shown.
        /// </summary>
        protected bool onStartUp;

        protected bool _EditorActive;

        /// <summary>
        /// The entries merged into the one edited, to be deleted once it is saved; null when nothing is merged.
        /// </summary>
        protected List<IEntry> _MergeEntries;

        public event TitleChangedHandler TitleChanged;

        public event EditorActivatedHandler EditorActivated;

        public event TermSavedHandler TermSaved;

        public event TermDeletedHandler TermDeleted;

        public event CrossReferenceClickedHandler CrossReferenceClicked;

        protected TermViewer()
        {
            HtmlView = new HtmlControl();
        }

        public HtmlControl HtmlView { get; }

        /// <summary>
        /// The viewer's id among the host's viewers.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The window messages are shown over.
        /// </summary>
        public IWin32Window Owner { get; set; }

        public IContextMenu ContextMenu { get; set; }

        /// <summary>
        /// Whether a copy of an entry keeps the entry's history.
        /// </summary>
        public bool PreserveHistoryOnAddCopy { get; set; }

        public TermbaseStatus ActiveTermbase { get; set; }

        /// <summary>
        /// The term shown; its entry is read when the viewer takes its termbase.
        /// </summary>
        public ITermHit ActiveTerm
        {
            get { return _ActiveTerm; }
            set { _ActiveTerm = value; }
        }

        public IEntry ActiveEntry { get; protected set; }

        /// <summary>
        /// Whether this viewer is the one the user works in.
        /// </summary>
        protected abstract bool Active { get; }

        public abstract bool EditorActive { get; set; }

        public abstract void Refresh();

        public abstract void Show();

        public abstract bool Remove();

        public abstract void EditStart();

        public abstract void EditSave();

        public abstract void EditCut();

        public abstract void EditCopy();

        public abstract void EditPaste();

        public abstract void EditCopyField();

        public abstract void EditorKeyPress(Keys keys);

        protected abstract void AddEventHandlers();

        protected abstract void Zoom(int percent);

        protected abstract void ZoomChange(int difference);

        protected abstract void EditorRightClick();

        protected abstract void CloseCurrentWindow();

        /// <summary>
        /// The entry content completed with the fields of the input model, for editing.
        /// </summary>
        protected abstract string ApplyInputModel(string content);

        /// <summary>
        /// Called after a save with whether the entry was saved.
        /// </summary>
        protected abstract void HandleEntrySaved(bool entrySaved);

        /// <summary>
        /// The first activation subscribes the viewer to its host; every activation shows the current state.
        /// </summary>
        public virtual void Activate()
        {
            if (!_EventHandlersAdded)
            {
                AddEventHandlers();
                HtmlView.CrossReferenceClicked += OnCrossReferenceClicked;
                _EventHandlersAdded = true;
            }
            Refresh();
        }

        /// <summary>
        /// Reads the entry of the term shown from the viewer's termbase, and shows it.
        /// </summary>
        protected virtual void StoreTermbaseForTerm()
        {
            ActiveEntry = null;
            if (_ActiveTerm != null && ActiveTermbase != null && !string.IsNullOrEmpty(_ActiveTerm.Id))
            {
                ActiveEntry = ActiveTermbase.Termbase.Entries.Item(Convert.ToInt32(_ActiveTerm.Id, CultureInfo.InvariantCulture));
            }
            Refresh();
        }

        /// <summary>
        /// What follows the term in the title; nothing by default.
        /// </summary>
        protected virtual string GetTermbaseSpecifier()
        {
            return string.Empty;
        }

        public void UpdateTitle()
        {
            string title = _ActiveTerm == null ? string.Empty : _ActiveTerm.Text + GetTermbaseSpecifier();
            TitleChanged?.Invoke(title);
        }

        protected string GetBlankHtml()
        {
            return BlankHtml;
        }

        /// <summary>
        /// Leaves editing without saving: the entry is unlocked and shown as it is stored.
        /// </summary>
        public virtual void EditCancel()
        {
            if (!_EditorActive)
            {
                return;
            }

            if (ActiveEntry != null && !HtmlView.Host.AddingEntry)
            {
                TermUtilities.UnlockEntry(ActiveEntry, ActiveTermbase);
            }
            HtmlView.Host.CloseEntry();
            EditorActive = false;
            Refresh();
        }

        /// <summary>
        /// Starts editing the entry shown: it is locked for the user, and the page gets it with the fields of the
        /// input model.
        /// </summary>
        protected virtual void StartEdit()
        {
            if (ActiveEntry == null)
            {
                return;
            }

            string message;
            if (!TermUtilities.LockEntry(ActiveEntry, out message))
            {
                GlobalServices.MessageService.ShowInformation(Owner, message);
                return;
            }

            HtmlView.Host.AddingEntry = false;
            HtmlView.Host.Entry = ActiveEntry;
            HtmlView.Host.Content = ApplyInputModel(ActiveEntry.Content.Content);
            EditorActive = true;
        }

        /// <summary>
        /// Starts editing a new entry of the viewer's termbase, empty or a copy of the given content.
        /// </summary>
        protected void StartNewEdit(string content)
        {
            if (ActiveTermbase == null)
            {
                return;
            }

            HtmlView.Host.Entry = null;
            HtmlView.Host.AddingEntry = true;
            HtmlView.Host.Content = ApplyInputModel(content);
            EditorActive = true;
        }

        /// <summary>
        /// Writes what the page handed back: a new entry is added to the termbase, an edited one gets the content and
        /// is unlocked.
        /// </summary>
        protected bool SaveEdit()
        {
            ScriptingHost host = HtmlView.Host;
            if (!_EditorActive || host.Content == null)
            {
                return false;
            }

            try
            {
                if (host.AddingEntry)
                {
                    ActiveEntry = ActiveTermbase.Termbase.Entries.Add(host.Content);
                }
                else
                {
                    ActiveEntry.Content.Content = host.Content;
                    TermUtilities.UnlockEntry(ActiveEntry, ActiveTermbase);
                }
            }
            catch (Exception ex)
            {
                GlobalServices.MessageService.ShowError(Owner, ex);
                return false;
            }

            host.CloseEntry();
            EditorActive = false;
            return true;
        }

        /// <summary>
        /// The active viewer takes a term the host activates, unless it is editing.
        /// </summary>
        protected void TermActivated(ITermHit term, int pass)
        {
            if (pass != 1 || !Active || _EditorActive)
            {
                return;
            }

            ActiveTerm = term;
            StoreTermbaseForTerm();
        }

        protected void EditStart(int pass)
        {
            if (pass == 1 && Active && !_EditorActive)
            {
                StartEdit();
            }
        }

        protected void EditNew(int pass)
        {
            if (pass == 1 && Active && !_EditorActive)
            {
                StartNewEdit(string.Empty);
            }
        }

        protected void EditAddCopy(int pass, IEntry toBeCopied)
        {
            if (pass == 1 && Active && !_EditorActive && toBeCopied != null)
            {
                StartNewEdit(toBeCopied.Content.Content);
            }
        }

        protected void EditSave(int pass)
        {
            if (pass != 1 || !Active)
            {
                return;
            }

            bool saved = SaveEdit();
            HandleEntrySaved(saved);
            if (saved)
            {
                TermSaved?.Invoke(_ActiveTerm);
                Refresh();
            }
        }

        protected void EditCancel(int pass)
        {
            if (pass == 1 && Active)
            {
                EditCancel();
            }
        }

        /// <summary>
        /// Saves the entry shown as its XML in a file the user chooses.
        /// </summary>
        protected void EntryExport()
        {
            if (!Active || ActiveEntry == null)
            {
                return;
            }

            using (var dialog = new SaveFileDialog { Filter = "XML (*.xml)|*.xml", FileName = _ActiveTerm?.Text })
            {
                if (dialog.ShowDialog(Owner) == DialogResult.OK)
                {
                    System.IO.File.WriteAllText(dialog.FileName, ActiveEntry.Content.Content, System.Text.Encoding.UTF8);
                }
            }
        }

        protected void EntryPrint()
        {
            if (Active && ActiveEntry != null)
            {
                HtmlView.Print();
            }
        }

        protected void IndicesChanged(IIndex source, IIndex target)
        {
            if (!_EditorActive)
            {
                Refresh();
            }
        }

        public void LayoutChanged(ILayoutDefinition layout)
        {
            if (!_EditorActive)
            {
                Refresh();
            }
        }

        protected void FireEditorActivatedEvent(bool active)
        {
            EditorActivated?.Invoke(active);
        }

        protected void FireTermDeletedEvent(IEntry entry)
        {
            TermDeleted?.Invoke(entry);
        }

        protected void OnCrossReferenceClicked(ITermHit term)
        {
            CrossReferenceClicked?.Invoke(term);
        }
    }
}
