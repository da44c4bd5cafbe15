/*
 * Shows the active term's entry as HTML for the editor, and turns term-service commands into
 * actions on that entry: start, save and cancel editing, delete, merge, clipboard and zoom.
 * AddEventHandlers subscribes the viewer to the term, termbase and catalogue services and to its
 * own HTML view, and Remove detaches the service handlers again. Refresh and StoreTermbaseForTerm
 * keep ActiveTerm, ActiveEntry and ActiveTermbase consistent with each other and with the HTML
 * view. A merge runs in steps: MergeEntries builds the combined content, GetMergeEntries stores
 * the other entries in _MergeEntries, and HandleEntrySaved offers to delete them once the merged
 * entry is saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Enums;
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Settings;

using Garletor.MultiTerm.Desktop.Common;
using MultiTerm.Core.Telemetry;

namespace Garletor.MultiTerm.Studio.Editor.ViewPartComponents
{
    /// <summary>
    /// Keeps its own ActiveTermbase, which can differ from the service's active termbase when the
    /// shown term belongs to another termbase, and routes most edit commands through the term
    /// service.
    /// </summary>
    internal class EditorTermViewer : TermViewer
    {
        public EditorTermViewer()
        {
            // Seeded from the service so the title and view have a termbase before any term is
            // shown; Show and StoreTermbaseForTerm may later replace it.
            ActiveTermbase = MultiTermServices.TermbaseService.ActiveTermbase;
        }

        /// <summary>
        /// EditStart, IndicesChanged and ZoomChange are attached both to a service and to the HTML
        /// view, so either side can trigger them. The service's Zoom event gets two handlers: this
        /// viewer's Zoom and the view's own default-layout handler.
        /// </summary>
        protected override void AddEventHandlers()
        {
            if (MultiTermServices.TermService != null)
            {
                MultiTermServices.TermService.TermActivated += TermActivated;
                MultiTermServices.TermService.EditStart += EditStart;
                MultiTermServices.TermService.EditMerge += EditMerge;
                MultiTermServices.TermService.EditNew += EditNew;
                MultiTermServices.TermService.EditCancel += EditCancel;
                MultiTermServices.TermService.EditSave += EditSave;
                MultiTermServices.TermService.Zoom += Zoom;
                MultiTermServices.TermService.ZoomChange += ZoomChange;
                MultiTermServices.TermService.EditDelete += EditDelete;
                MultiTermServices.TermService.EditAddCopy += EditAddCopy;
                MultiTermServices.TermService.EntryExport += EntryExport;
                MultiTermServices.TermService.EntryPrint += EntryPrint;
                MultiTermServices.TermService.EditGetEditorStatus += GetEditorStatus;
                MultiTermServices.TermService.EditCutEvent += EditCut;
                MultiTermServices.TermService.EditCopyEvent += EditCopy;
                MultiTermServices.TermService.EditPasteEvent += EditPaste;
                MultiTermServices.TermService.EditCopyFieldEvent += EditCopyField;
            }

            if (MultiTermServices.TermbaseService != null)
            {
                MultiTermServices.TermbaseService.TermbaseActivated += TermbaseService_TermbaseActivated;
                MultiTermServices.TermbaseService.IndicesChanged += IndicesChanged;
                MultiTermServices.TermbaseService.LayoutChanged += LayoutChanged;
                // Called only once TermbaseService is known to exist, so a new viewer starts with
                // the shared zoom and input-model mode.
                RegisterValuesFromTheApplicationInterface();
            }

            if (MultiTermServices.CatalogueService != null)
                MultiTermServices.CatalogueService.ObjectChanged += CatalogueService_ObjectChanged;

            HtmlView.EditorRightClick += EditorRightClick;
            HtmlView.EditorKeyPress += EditorKeyPress;
            HtmlView.EditStart += EditStart;
            HtmlView.IndicesChanged += IndicesChanged;
            HtmlView.CrossReferenceClicked += OnCrossReferenceClicked;
            HtmlView.ZoomChange += ZoomChange;
            MultiTermServices.TermService.Zoom += HtmlView.ZoomChangedByIndexForDefaultLayout;
        }

        private void RegisterValuesFromTheApplicationInterface()
        {
            HtmlView.Zoom = MultiTermServices.TermbaseService.ApplicationStatus.Zoom;
            HtmlView.Host.FullFormInputModel = MultiTermServices.TermbaseService.ApplicationStatus.FullFormInputModel;
        }

        /// <summary>
        /// Follows a termbase switch only while no entry is shown; with an entry loaded, the viewer
        /// keeps the termbase that entry came from. Every exception from UpdateTitle is swallowed
        /// here, so activation is not interrupted by the title.
        /// </summary>
        private void TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            if (ActiveEntry == null)
            {
                ActiveTermbase = termbase;

                try
                {
                    UpdateTitle();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// True until the first Show, which is then allowed to adopt the service's active term.
        /// </summary>
        private bool onStartUp = true;

        #region ITermViewer
        /// <summary>
        /// Several viewers can exist; only the one whose Id the term service reports as the active
        /// view counts as active, and several handlers below return early otherwise.
        /// </summary>
        protected override bool Active
        {
            get
            {
                return (MultiTermServices.TermService.ActiveTermView == Id);
            }
        }

        /// <summary>
        /// Local editor state; the term service holds one shared EditorActive value that this
        /// property keeps in step.
        /// </summary>
        private bool _EditorActive;
        public override bool EditorActive
        {
            get
            {
                // Reading the property on the active viewer writes a true flag back to the
                // service, so the shared value reflects this viewer after focus moves. A false
                // flag is never written from the getter.
                if (_EditorActive && Active)
                {
                    MultiTermServices.TermService.EditorActive = _EditorActive;
                }

                return _EditorActive;
            }

            set
            {
                // The service is updated before the field and before the event fires, so listeners
                // already see the new shared state.
                MultiTermServices.TermService.EditorActive = value;
                _EditorActive = value;
                FireEditorActivatedEvent(value);
            }
        }

        public override void Activate()
        {
            // Assigning through the setter republishes this viewer's flag to the service and
            // raises the activated event again.
            EditorActive = _EditorActive;
            base.Activate();
        }

        public override void Show()
        {
            // Only the first Show, and only when not editing, takes over the service's active
            // term; later calls keep the viewer's own term.
            if (onStartUp && !EditorActive)
            {
                ActiveTerm = MultiTermServices.TermService.ActiveTerm;
            }

            onStartUp = false;

            StoreTermbaseForTerm();
        }

        /// <summary>
        /// Resolves which open termbase the active term came from. With no term it falls back to
        /// the service's active termbase.
        /// </summary>
        protected override void StoreTermbaseForTerm()
        {
            if (ActiveTerm == null)
            {
                ActiveTermbase = MultiTermServices.TermbaseService.ActiveTermbase;
                HtmlView.Termbase = ActiveTermbase;
            }
            else
            {
                foreach (var termbase in MultiTermServices.TermbaseService.Termbases)
                {
                    // ActiveTerm.Termbase is matched against the path for local termbases and
                    // against the name otherwise; the middle test accepts a name match for either
                    // kind. The first match wins, and with no match ActiveTermbase is left
                    // unchanged.
                    if ((termbase.Termbase._IsLocal && termbase.Termbase._Path == ActiveTerm.Termbase) || (termbase.Termbase.Name == ActiveTerm.Termbase) || (!termbase.Termbase._IsLocal && termbase.Termbase.Name == ActiveTerm.Termbase))
                    {
                        ActiveTermbase = termbase;
                        HtmlView.Termbase = ActiveTermbase;
                        break;
                    }
                }
            }

            base.StoreTermbaseForTerm();
        }

        /// <summary>
        /// Rebuilds the HTML for the active term. It returns at once while editing, so an open
        /// editor is not overwritten. The blank page is what remains when there is no term, the
        /// entry is unreadable or there is no layout.
        /// </summary>
        public override void Refresh()
        {
            if (EditorActive)
                return;

            HtmlView.Host.FullFormInputModel = MultiTermServices.TermbaseService.ApplicationStatus.FullFormInputModel;
            var htmlContent = GetBlankHtml();
            // A null entry counts as accessible; the read check applies only to a loaded entry.
            var entryCanBeAccessed = ActiveEntry == null || EntryUtilities.IsEntryReadable(ActiveEntry, ActiveTermbase);
            if (ActiveTerm != null && entryCanBeAccessed)
            {
                // Unless the user keeps synonym order, the chosen term is shown first within its
                // entry.
                if (!MultiTermServices.SettingsService.GetUserInterfaceSettings().KeepSynonymOrder)
                {
                    ActiveEntry._FirstDisplayedTerm = ActiveTerm.Text;
                }

                string searchedTerm = "";
                // The searched text is passed to the layout only in beginning-phrase search mode;
                // otherwise it stays empty.
                if (MultiTermServices.TermbaseService.SearchedMode == tSearchMode.Mode_Beginning_Phrase)
                {
                    searchedTerm = MultiTermServices.TermbaseService.SearchedTerm;
                }

                // When the entry has no index matching the current source, the term's own index
                // becomes the source. Example: source English, target German, term in German.
                // German becomes the source and English the target.
                if (!EntryContainsSource())
                {
                    IIndex newSourceIndex = null;
                    // newSourceIndex stays null if no index label equals the term's index.
                    foreach (IIndex index in ActiveTermbase.Termbase.Definition.Indexes)
                    {
                        if (ActiveTerm.Index.Equals(index.Label))
                        {
                            newSourceIndex = index;
                            break;
                        }
                    }

                    // We don't want to update the index/Layout in case we are browsing an offline termbase, in that case the Activetermbase would equal the offline termbase which wouldn't move anywhere
                    if (ActiveTermbase.Equals(MultiTermServices.TermbaseService.ActiveTermbase))
                    {
                        // For the service's active termbase the change goes through SetIndices.
                        // The old source becomes the target when the term was in the target index;
                        // otherwise the target is kept.
                        var termbaseSvc = MultiTermServices.TermbaseService;
                        if (ActiveTerm.Index == ActiveTermbase.Target.Label)
                        {
                            termbaseSvc.SetIndices(newSourceIndex, ActiveTermbase.Source);
                        }
                        else
                        {
                            termbaseSvc.SetIndices(newSourceIndex, ActiveTermbase.Target);
                        }
                    }
                    else
                    {
                        // For another termbase only this viewer's copy changes: the source is
                        // replaced, and the old source becomes the target only when the term was
                        // in the target index.
                        var oldSourceIndex = ActiveTermbase.Source;
                        ActiveTermbase.Source = newSourceIndex;
                        if (ActiveTerm.Index == ActiveTermbase.Target.Label)
                        {
                            ActiveTermbase.Target = oldSourceIndex;
                        }
                    }
                }

                // The target is blanked when it equals the source, so the layout is not asked for
                // the same index twice.
                var targetIndex = ActiveTermbase.Target.Label;
                if (targetIndex.Equals(ActiveTermbase.Source.Label))
                {
                    targetIndex = string.Empty;
                }

                if (ActiveTermbase.Layout != null)
                {
                    // Checked again because the block above may have just changed the source
                    // index.
                    if (EntryContainsSource())
                    {
                        htmlContent = ActiveEntry.ApplyLayout(ActiveTermbase.Source.Label, targetIndex, searchedTerm, ActiveTermbase.Layout);
                    }
                }

                // A term outside the active filter is drawn on the configured no-match background.
                if (!ActiveTerm.MatchesFilter)
                {
                    HtmlView.SetBackground(MultiTermServices.SettingsService.GetUserInterfaceSettings().TermBackgroundColorNoFiltermatch);
                }
            }

            HtmlView.SetHtml(htmlContent);

            // Only ArgumentException is ignored here; other exceptions from UpdateTitle propagate.
            try
            {
                UpdateTitle();
            }
            catch (ArgumentException)
            {
            }

            // An empty message for a readable entry clears a notice left by an earlier unreadable
            // one.
            if (!entryCanBeAccessed)
            {
                Notify.PersistentMessage(ResourceLibrary.GetString("No_Entry_Read_Permissions"));
            }
            else
            {
                Notify.PersistentMessage("");
            }
        }

        /// <summary>
        /// True when any index of the entry has the current source label. The == compares
        /// case-sensitively.
        /// </summary>
        private bool EntryContainsSource()
        {
            foreach (IEntryIndex entryIndex in ActiveEntry.Content.EntryIndexes)
            {
                if (entryIndex.IndexName == ActiveTermbase.Source.Label)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The title gets a suffix such as " : name" only when more than one termbase is open and
        /// this viewer has one.
        /// </summary>
        protected override string GetTermbaseSpecifier()
        {
            if (MultiTermServices.TermbaseService.Termbases.Count > 1 && ActiveTermbase != null)
            {
                return " : " + ActiveTermbase.Termbase.Name;
            }
            else
            {
                return base.GetTermbaseSpecifier();
            }
        }

        /// <summary>
        /// Returning false vetoes the close. While editing, the user is asked only if the termbase
        /// is still valid; with an invalid termbase the editor closes without asking. Answering No
        /// keeps the viewer open; otherwise both edits are cancelled and the flag is cleared.
        /// </summary>
        public override bool Remove()
        {
            if (MultiTermServices.TermService != null && EditorActive)
            {
                if (MultiTermServices.TermbaseService.IsTermbaseValid(ActiveTermbase) && DialogResult.No == GlobalServices.MessageService.AskYesNoQuestion(Owner, ResourceLibrary.GetString("Ask_CloseEditor")))
                {
                    return false;
                }
                MultiTermServices.TermService.CancelEdit(1);
                MultiTermServices.TermService.CancelEdit(2);
            }
            if (EditorActive)
                EditorActive = false;

            // Detaches the service handlers attached in AddEventHandlers, so a closed viewer stops
            // reacting to service events.
            MultiTermServices.TermService.TermActivated -= TermActivated;
            MultiTermServices.TermbaseService.IndicesChanged -= IndicesChanged;
            MultiTermServices.TermService.EditStart -= EditStart;
            MultiTermServices.TermService.EditMerge -= EditMerge;
            MultiTermServices.TermService.EditNew -= EditNew;
            MultiTermServices.TermService.EditCancel -= EditCancel;
            MultiTermServices.TermService.EditSave -= EditSave;
            MultiTermServices.TermService.Zoom -= Zoom;
            MultiTermServices.TermService.ZoomChange -= ZoomChange;
            MultiTermServices.TermService.EditDelete -= EditDelete;
            MultiTermServices.TermService.EditAddCopy -= EditAddCopy;
            MultiTermServices.TermService.EntryExport -= EntryExport;
            MultiTermServices.TermService.EntryPrint -= EntryPrint;
            MultiTermServices.TermService.EditGetEditorStatus -= GetEditorStatus;

            MultiTermServices.TermService.EditCutEvent -= EditCut;
            MultiTermServices.TermService.EditCopyEvent -= EditCopy;
            MultiTermServices.TermService.EditPasteEvent -= EditPaste;
            MultiTermServices.TermService.EditCopyFieldEvent -= EditCopyField;

            MultiTermServices.TermbaseService.TermbaseActivated -= TermbaseService_TermbaseActivated;
            MultiTermServices.TermbaseService.LayoutChanged -= LayoutChanged;
            MultiTermServices.CatalogueService.ObjectChanged -= CatalogueService_ObjectChanged;
            MultiTermServices.TermService.Zoom -= HtmlView.ZoomChangedByIndexForDefaultLayout;

            return true;
        }

        protected override void Zoom(int percent)
        {
            // Stored in the application status so viewers created later start at this zoom.
            MultiTermServices.TermbaseService.ApplicationStatus.Zoom = percent;
            HtmlView.Zoom = percent;
        }

        /// <summary>
        /// Clamps the zoom to 30–300. Example: 290 + 20 gives 310, stored as 300; 40 - 20 gives 20,
        /// stored as 30.
        /// </summary>
        protected override void ZoomChange(int difference)
        {
            var newZoom = HtmlView.Zoom + difference;
            if (newZoom < 30)
            {
                newZoom = 30;
            }
            else if (newZoom > 300)
            {
                newZoom = 300;
            }

            // When active or showing a term, the change goes through the service's SetZoom;
            // otherwise only this view's zoom changes.
            if (Active || ActiveTerm != null)
            {
                MultiTermServices.TermService.SetZoom(newZoom);
            }
            else
            {
                HtmlView.Zoom = newZoom;
            }
        }

        public override void EditorKeyPress(Keys keys)
        {
            // Key presses in the editor run the same shortcut actions as elsewhere in the
            // application.
            MultiTermServices.ActionService.ExecuteActionForShortcut(keys);
        }

        /// <summary>
        /// Merges the input model's dummy entry into the given XML, so the fields the model defines
        /// are present.
        /// </summary>
        protected override string ApplyInputModel(string content)
        {
            string dummyEntry;
            string schema;

            // Full-form mode uses the active input model and its schema. Otherwise the termbase's
            // "Default input model" is used with the termbase definition schema. The result comes
            // back through the ref parameter.
            if (MultiTermServices.TermbaseService.ApplicationStatus.FullFormInputModel)
            {
                dummyEntry = ActiveTermbase.InputModel.GetDummyEntry();
                schema = ActiveTermbase.InputModel._GetSchema();
            }
            else
            {
                dummyEntry = ActiveTermbase.Termbase.InputModelDefinitions["Default input model"].GetDummyEntry();
                schema = ActiveTermbase.Termbase.Definition._Schema;
            }

            var user = TermUtilities.GetCurrentUser(ActiveTermbase);
            MultiTermCppBridge.MultiTermCppBridge.MergeItems(ref content, dummyEntry, schema, user, true);

            return content;
        }

        /// <summary>
        /// Acts only on catalogue changes to the service's active termbase, matched by Id; a null
        /// termbase is ignored.
        /// </summary>
        private void CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
        {
            if (termbase == null)
                return;

            TermbaseStatus activeTermbase = MultiTermServices.TermbaseService.ActiveTermbase;
            if (activeTermbase == null || termbase.Id != activeTermbase.Id)
                return;

            if (type == tCatalogueObjectType.InputModel)
            {
                bool foundInputModel = false;
                foreach (IInputModelDefinition inputModelDefinition in activeTermbase.Termbase.InputModelDefinitions)
                {
                    if (inputModelDefinition.Name == activeTermbase.InputModel.Name)
                    {
                        foundInputModel = true;
                        break;
                    }
                }

                // The current input model no longer exists by name, so the first definition is
                // made usable and set through the service. Nothing happens when there is none.
                if (!foundInputModel)
                {
                    if (activeTermbase.Termbase.InputModelDefinitions.Count > 0)
                    {
                        activeTermbase.InputModel = TermbaseUtilities.GetUseableInputModel(
                            activeTermbase, activeTermbase.Termbase.InputModelDefinitions[0]);
                        MultiTermServices.TermbaseService.SetInputModel(activeTermbase.InputModel);
                    }
                }
                else
                {
                    // The changed model is the current one, so its definition is set again through
                    // the service.
                    if (activeTermbase.InputModel.Name == name)
                    {
                        foreach (IInputModelDefinition inputModelDefinition in activeTermbase.Termbase.InputModelDefinitions)
                        {
                            if (inputModelDefinition.Name == name)
                            {
                                MultiTermServices.TermbaseService.SetInputModel(inputModelDefinition);
                                break;
                            }
                        }
                    }
                }
            }
            else if (type == tCatalogueObjectType.ExportDefinition)
            {
                bool foundExport = false;
                foreach (IExportDefinition exportDefinition in activeTermbase.Termbase.ExportDefinitions)
                {
                    // A null export definition counts as found for the first item. The else branch
                    // then selects the export named by the change. With no exports at all, nothing
                    // is assigned.
                    if (activeTermbase.ExportDefinition == null || exportDefinition.Name == activeTermbase.ExportDefinition.Name)
                    {
                        foundExport = true;
                        break;
                    }
                }

                if (!foundExport)
                {
                    if (activeTermbase.Termbase.ExportDefinitions.Count > 0)
                    {
                        // The selected export no longer exists by name, so the first export
                        // definition is made usable and selected.
                        activeTermbase.ExportDefinition = TermbaseUtilities.GetUseableExport(
                            activeTermbase, activeTermbase.Termbase.ExportDefinitions[0]);
                    }
                }
                else
                {
                    // Another export than the selected one changed, so there is nothing to update.
                    if (activeTermbase.ExportDefinition != null && activeTermbase.ExportDefinition.Name != name)
                    {
                        return;
                    }

                    foreach (IExportDefinition exportDefinition in activeTermbase.Termbase.ExportDefinitions)
                    {
                        if (exportDefinition.Name == name)
                        {
                            activeTermbase.ExportDefinition = exportDefinition;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits start with 1 and then 2, and only when not already editing; EditSave and
        /// EditCancel use the same order under the opposite condition.
        /// </summary>
        public override void EditStart()
        {
            if (!EditorActive)
            {
                MultiTermServices.TermService.StartEdit(1);
                MultiTermServices.TermService.StartEdit(2);
            }
        }

        public override void EditSave()
        {
            if (EditorActive)
            {
                MultiTermServices.TermService.SaveEdit(1);
                MultiTermServices.TermService.SaveEdit(2);
            }
        }

        public override void EditCancel()
        {
            if (EditorActive)
            {
                MultiTermServices.TermService.CancelEdit(1);
                MultiTermServices.TermService.CancelEdit(2);
            }

            // The base cancel runs even when no edit was open.
            base.EditCancel();
        }

        protected override void CloseCurrentWindow()
        {
            // Closing is requested from the term service instead of being done by this viewer.
            MultiTermServices.TermService.RequestCloseTermWindow();
        }

        protected override void StartEdit()
        {
            // Refreshes the full-form flag before the base class opens the editor, so the editor
            // uses the current input-model mode.
            HtmlView.Host.FullFormInputModel = MultiTermServices.TermbaseService.ApplicationStatus.FullFormInputModel;
            base.StartEdit();
        }

        /// <summary>
        /// Non-null only while a merge waits to be saved: set by GetMergeEntries and cleared by
        /// HandleEntrySaved.
        /// </summary>
        private List<IEntry> _MergeEntries;

        protected override void HandleEntrySaved(bool entrySaved)
        {
            // Offers to delete the merged-in entries only after a successful save. The list is
            // cleared in every case, so an unsaved merge no longer triggers the prompt.
            if (_MergeEntries != null && entrySaved)
            {
                if (DialogResult.Yes ==
                    GlobalServices.MessageService.AskYesNoQuestion(MultiTermServices.TermService.Context.Window.NativeWindow, PluginResources.Ask_Merge_Delete))
                {
                    DeleteMergeEntries();
                }
            }

            _MergeEntries = null;
        }

        /// <summary>
        /// Runs only on the active viewer and only for pass 1. The deleted event fires and the
        /// entry is unlocked before deleting. A failed delete shows the exception text, and the
        /// event has already fired.
        /// </summary>
        private void EditDelete(int pass)
        {
            if (!Active)
                return;

            if (pass != 1)
                return;

            var entry = ActiveEntry;

            FireTermDeletedEvent(entry);

            TermUtilities.UnlockEntry(entry, ActiveTermbase);

            try
            {
                entry.Delete();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                string caption = ResourceLibrary.GetString("Delete_Entry_Fail_Caption");

                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cut, copy and paste are passed to the HTML view as document edit commands.
        /// </summary>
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
            // Calls a script function inside the displayed page.
            HtmlView.InvokeScript("copySavedFieldTextToClipboard");
        }

        public string GetEditorStatus()
        {
            // The returned string is also served to the service's status event; EditorRightClick
            // looks for "modern" in it.
            return HtmlView.GetEditorStatus();
        }

        /// <summary>
        /// True means this viewer must ignore the merge. Other layouts ignore it when not active;
        /// the default layout ignores it when the service's active entry ID differs. Example:
        /// default layout, service entry 12, viewer entry 7 gives true.
        /// </summary>
        private bool CurrentEntryActive()
        {
            return (!Active && ActiveTermbase.Layout.Name != PluginResources.Default_Layout_Name) ||
                   (MultiTermServices.TermService.ActiveEntry.ID != ActiveEntry.ID && ActiveTermbase.Layout.Name == PluginResources.Default_Layout_Name);
        }

        private void EditMerge(int pass)
        {
            if (CurrentEntryActive())
                return;

            // Only pass 1 merges, and only if the combined content was built.
            if (pass != 1 || !MergeEntries())
                return;

            TelemetryHelper.TrackSimpleEvent("Merge Entries");

            GetMergeEntries();

            // The default layout counts as already saved and goes straight to the delete prompt.
            // Other layouts open the editor on the merged entry, and the prompt follows its save.
            if (ActiveTermbase.Layout.Name == PluginResources.Default_Layout_Name)
            {
                HandleEntrySaved(true);
            }
            else
            {
                EditorActive = true;
                HtmlView.Host.AddingEntry = false;
                HtmlView.Host.Entry = ActiveEntry;
                StartEdit();
            }
        }

        /// <summary>
        /// The active entry is locked first; if locking fails, the reason is shown and nothing
        /// changes.
        /// </summary>
        private bool MergeEntries()
        {
            string result;
            if (!TermUtilities.LockEntry(ActiveEntry, out result))
            {
                GlobalServices.MessageService.ShowInformation(Owner, result);
                return false;
            }

            List<IEntry> entryList = new List<IEntry>();
            // Collects the entries behind every open term except the active term hit. Contains
            // drops duplicates when several terms share an entry.
            foreach (ITermHit termHit in MultiTermServices.TermService.OpenTerms)
            {
                // Term hit Ids are converted to numbers and looked up in the service's active
                // termbase; Convert.ToInt32 throws on non-numeric text.
                int entryId = Convert.ToInt32(termHit.Id);
                IEntry entry = MultiTermServices.TermbaseService.ActiveTermbase.Termbase.Entries[entryId];
                if (termHit != MultiTermServices.TermService.ActiveTerm && !entryList.Contains(entry))
                {
                    entryList.Add(entry);
                }
            }

            // Without write access the lock taken above is released before giving up.
            if (!VerifyEntries(ActiveEntry, entryList))
            {
                TermUtilities.UnlockEntry(ActiveEntry, ActiveTermbase);
                return false;
            }

            // Starts from the active entry with input-model fields added, then merges in each
            // other entry. The transaction user info is added and the result written into the
            // active entry's content, which is not saved here.
            var mergedEntry = ApplyInputModel(ActiveEntry.Content.Content);
            var schema = MultiTermServices.TermbaseService.ActiveTermbase.InputModel._GetSchema();
            var user = TermUtilities.GetCurrentUser(ActiveTermbase);
            foreach (var entry in entryList)
            {
                string content = entry.Content.Content;
                MultiTermCppBridge.MultiTermCppBridge.MergeItems(ref mergedEntry, content, schema, user, false);
            }
            MultiTermCppBridge.MultiTermCppBridge.AddTransactionUserInfo(user, ref mergedEntry);
            ActiveEntry.Content.Content = mergedEntry;
            return true;
        }

        /// <summary>
        /// Stops at the first entry without entry-class write access and shows one error for the
        /// whole set. With no other entries, only the main entry decides.
        /// </summary>
        private bool VerifyEntries(IEntry mainEntry, IEnumerable<IEntry> entries)
        {
            var hasEntryClassWrite = TermUtilities.HasEntryClassWriteAccess(ActiveTermbase, mainEntry);
            if (hasEntryClassWrite)
            {
                foreach (IEntry entry in entries)
                {
                    hasEntryClassWrite = TermUtilities.HasEntryClassWriteAccess(ActiveTermbase, entry);
                    if (!hasEntryClassWrite)
                    {
                        break;
                    }
                }
            }

            if (!hasEntryClassWrite)
            {
                GlobalServices.MessageService.ShowError(Owner, ResourceLibrary.GetString("Entry_No_WriteAccess"));
            }
            return hasEntryClassWrite;
        }

        /// <summary>
        /// Like the collection in MergeEntries, but excludes by active entry rather than active
        /// term hit, so it holds every other entry behind the open terms.
        /// </summary>
        private void GetMergeEntries()
        {
            _MergeEntries = new List<IEntry>();
            foreach (ITermHit termHit in MultiTermServices.TermService.OpenTerms)
            {
                int entryId = Convert.ToInt32(termHit.Id);
                IEntry entry = MultiTermServices.TermbaseService.ActiveTermbase.Termbase.Entries[entryId];
                if (ActiveEntry != entry && !_MergeEntries.Contains(entry))
                {
                    _MergeEntries.Add(entry);
                }
            }
        }

        private void DeleteMergeEntries()
        {
            if (_MergeEntries != null)
            {
                // Each entry fires its deleted event and is fully locked before deletion. A
                // failure shows its message and the loop continues with the next entry.
                foreach (IEntry entry in _MergeEntries)
                {
                    FireTermDeletedEvent(entry);

                    try
                    {
                        entry.LockEntry(MtLockingState.mtFullLock);
                        entry.Delete();
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        string caption = ResourceLibrary.GetString("Delete_Entry_Fail_Caption");

                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // Afterwards windows whose content is now invalid are closed through the service.
                MultiTermServices.TermService.RequestCloseInvalidWindows();
            }
        }

        /// <summary>
        /// Rebuilt on every right click. The modern editor gets clipboard actions, merge when more
        /// than one term is open, and close tab. The other editor also gets add, save and cancel
        /// while editing, or add-copy, start edit, merge and delete when not.
        /// </summary>
        protected override void EditorRightClick()
        {
            var editorStatus = GetEditorStatus();
            bool isModern = editorStatus.IndexOf("modern") != -1;

            ContextMenu.Clear();

            ContextMenu.Add("MultiTerm.Studio.EditCutAction");
            ContextMenu.Add("MultiTerm.Studio.EditCopyAction");
            ContextMenu.Add("MultiTerm.Studio.EditPasteAction");
            ContextMenu.Add("MultiTerm.Studio.EditCopyFieldAction");

            ContextMenu.Add(ContextMenu.CreateCommandBarSeparator("views_separator"));
            if (isModern)
            {
                if (MultiTermServices.TermService.OpenTerms.Count > 1)
                {
                    ContextMenu.Add("MultiTerm.Studio.EditMergeAction");
                    ContextMenu.Add(ContextMenu.CreateCommandBarSeparator("views_separator"));
                }
                ContextMenu.Add("MultiTerm.Studio.CloseCurrentTabAction");
            }
            else
            {
                ContextMenu.Add("MultiTerm.Studio.EditAddAction");
                if (EditorActive)
                {
                    ContextMenu.Add("MultiTerm.Studio.EditSaveAction");
                    ContextMenu.Add("MultiTerm.Studio.EditCancelAction");
                }
                else
                {
                    ContextMenu.Add("MultiTerm.EditAddCopyAction");
                    ContextMenu.Add("MultiTerm.EditStartAction");
                    if (MultiTermServices.TermService.OpenTerms.Count > 1)
                    {
                        ContextMenu.Add("MultiTerm.Studio.EditMergeAction");
                    }
                    ContextMenu.Add("MultiTerm.EditDeleteAction");
                }

                ContextMenu.Add(ContextMenu.CreateCommandBarSeparator("views_separator"));
                ContextMenu.Add("MultiTerm.Studio.CloseCurrentTabAction");
            }

            ContextMenu.Show();
        }
        #endregion
    }
}
