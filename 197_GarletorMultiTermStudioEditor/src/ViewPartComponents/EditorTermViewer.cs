/*
 * Shows one termbase entry as HTML and lets the user edit, merge, delete and zoom it inside an
 * editor tab, resolving which termbase the active term belongs to. The viewer subscribes to term,
 * termbase and catalogue service events in AddEventHandlers and drops most of them again in
 * Remove, so the two lists must be kept in step. Refresh renders the entry through the termbase
 * layout, first swapping source and target indexes when the entry lacks the current source
 * language. Editing runs in two passes (1 then 2) through TermService. Merging folds every other
 * open entry into the active one and can then delete the folded entries. The EditorActive flag is
 * mirrored into TermService so the service knows whether a viewer is editing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using MultiTerm.Core.Telemetry;
using MultiTermCppBridge;

namespace Garletor.MultiTerm.Studio.Editor.ViewPartComponents
{
    /// <summary>
    /// Termbase-aware editor tab whose state (active term, entry, termbase, HTML view) lives
    /// largely in the TermViewer base; this class wires it to the shared MultiTermServices
    /// instances.
    /// </summary>
    internal class EditorTermViewer : TermViewer
    {
        public EditorTermViewer()
        {
            // Marks the first Show so that only the first showing adopts the service's active
            // term.
            onStartUp = true;
            // Starts with the globally active termbase; StoreTermbaseForTerm may later replace it
            // with the termbase that owns the active term.
            ActiveTermbase = MultiTermServices.TermbaseService.ActiveTermbase;
        }

        #region ... event handling ...

        /// <summary>
        /// Subscribes the viewer to service and HTML view events; each service subscription here
        /// must be matched in Remove, or a closed viewer keeps receiving events.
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
                MultiTermServices.TermService.EditCutEvent += this.EditCut;
                MultiTermServices.TermService.EditCopyEvent += this.EditCopy;
                MultiTermServices.TermService.EditPasteEvent += this.EditPaste;
                MultiTermServices.TermService.EditCopyFieldEvent += this.EditCopyField;
            }

            if (MultiTermServices.TermbaseService != null)
            {
                MultiTermServices.TermbaseService.TermbaseActivated += TermbaseService_TermbaseActivated;
                MultiTermServices.TermbaseService.IndicesChanged += IndicesChanged;
                MultiTermServices.TermbaseService.LayoutChanged += LayoutChanged;

                // Copies zoom and input-model mode from the shared application status, so a newly
                // opened viewer starts with the settings last stored by Zoom.
                RegisterValuesFromTheApplicationInterface();
            }

            if (MultiTermServices.CatalogueService != null)
            {
                MultiTermServices.CatalogueService.ObjectChanged += CatalogueService_ObjectChanged;
            }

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
        /// Follows a termbase switch only while no entry is displayed, so a viewer showing an entry
        /// stays tied to that entry's termbase.
        /// </summary>
        void TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            if (!(ActiveEntry == null))
            {
                return;
            }

            ActiveTermbase = termbase;
            // A failed title update is swallowed so that switching termbases never aborts while no
            // term view is available.
            try
            {
                UpdateTitle();
            }
            catch
            {
                // There may be no active term view at this point. This is needed
                // to salvage the situation and would get us back to normal when a new term view opens.
            }
        }
        #endregion

        #region ... properties ...

        /// <summary>
        /// Returns true if this viewer is the current active viewer, false otherwise.
        /// </summary>
        protected override bool Active
        {
            // Compares the service's active view id with this viewer's Id, so at most one viewer
            // counts as active at a time.
            get { return MultiTermServices.TermService.ActiveTermView == Id; }
        }

        /// <summary>
        /// Controls whether this viewer's editor is currently active.
        /// </summary>
        public override bool EditorActive
        {
            // Re-asserts this viewer's editing flag on the service only when it is editing and is
            // the active viewer, so an inactive viewer cannot overwrite the active one's state
            // just by being read.
            get
            {
                // Only Allow the EditorActive to be the return value for one instance of the 
                // EditorTermViewer
                if (_EditorActive && Active)
                {
                    MultiTermServices.TermService.EditorActive = _EditorActive;
                }
                return _EditorActive;
            }

            set
            {
                // The setter always pushes the value to the service and raises the activation
                // event, even when the value is unchanged.
                MultiTermServices.TermService.EditorActive = value;
                _EditorActive = value;
                FireEditorActivatedEvent(value);
            }
        }
        #endregion

        #region ... 'implementation' of IFocusable ...

        public override void Activate()
        {
            // Assigning the backing field back through the setter re-publishes this viewer's
            // editing state to the service and fires the event before the base activation runs.
            EditorActive = _EditorActive;
            base.Activate();
        }

        public override void Show()
        {
            // Only on the first showing, and only when not editing, the viewer takes the term the
            // service currently has active; later showings keep their own term.
            if (onStartUp && !EditorActive)
            {
                ActiveTerm = MultiTermServices.TermService.ActiveTerm;
            }

            onStartUp = false;
            // Always resolves the termbase after the startup flag is cleared, so ActiveTermbase
            // matches whatever term is now held.
            StoreTermbaseForTerm();
        }

        /// <summary>
        /// Retrieves the current termbase based on the active term or open termbase
        /// </summary>
        protected override void StoreTermbaseForTerm()
        {
            // With no term the viewer falls back to the globally active termbase and returns
            // without calling the base implementation.
            if (ActiveTerm == null)
            {
                ActiveTermbase = MultiTermServices.TermbaseService.ActiveTermbase;
                HtmlView.Termbase = ActiveTermbase;
                return;
            }
            else
            {
                // Finds the open termbase the term came from: a local termbase matches by file
                // path or by name, a remote one by name. The first match wins; if none matches,
                // ActiveTermbase keeps its previous value.
                foreach (TermbaseStatus termbase in MultiTermServices.TermbaseService.Termbases)
                {
                    if ((termbase.Termbase._IsLocal && termbase.Termbase._Path == ActiveTerm.Termbase) || (termbase.Termbase.Name == ActiveTerm.Termbase) ||
                        (!termbase.Termbase._IsLocal && termbase.Termbase.Name == ActiveTerm.Termbase))
                    {
                        ActiveTermbase = termbase;
                        HtmlView.Termbase = ActiveTermbase;
                        break;
                    }
                }
            }

            base.StoreTermbaseForTerm();
        }
        #endregion

        #region ... public interface ...

        /// <summary>
        /// Refresh the entry control to reflect the currently selected entry and termbase.
        /// </summary>
        public override void Refresh()
        {
            // Don't refresh the editor if we are in editmode, we  don't want to overwrite
            // the users changes
            if (EditorActive)
            {
                return;
            }
            // Refreshes the input-model mode before rendering, since it may have changed while the
            // viewer was idle.
            HtmlView.Host.FullFormInputModel = MultiTermServices.TermbaseService.ApplicationStatus.FullFormInputModel;
            // Starts from blank HTML, which is what is shown when there is no term, the entry is
            // unreadable, there is no layout, or the entry lacks the source index.
            var html = GetBlankHtml();
            // An absent entry counts as readable, so the no-permission message appears only for an
            // entry that exists and fails the read check.
            var canReadEntry = ActiveEntry == null || EntryUtilities.IsEntryReadable(ActiveEntry, ActiveTermbase);

            if (ActiveTerm != null && canReadEntry)
            {
                // Make sure that the synonym the user clicked on is the first one now being displayed
                if (!MultiTermServices.SettingsService.GetUserInterfaceSettings().KeepSynonymOrder)
                {
                    // Unless the user keeps synonym order, the clicked synonym is displayed first
                    // in the entry.
                    ActiveEntry._FirstDisplayedTerm = ActiveTerm.Text;
                }
                var highlightTerm = "";

                // Highlighting is used only for plain string searches; other search modes render
                // with an empty highlight term.
                if (MultiTermServices.TermbaseService.SearchedMode == tSearchMode.STRING)
                {
                    highlightTerm = MultiTermServices.TermbaseService.SearchedTerm;
                }

                // When the entry has no term in the current source index, the term's own index
                // becomes the source so the entry can still be rendered.
                if (!EntryContainsSource())
                {
                    IIndex sourceIndex = null;

                    // Looks up the index definition whose label equals the term's index name;
                    // sourceIndex stays null if no label matches.
                    foreach (IIndex index in ActiveTermbase.Termbase.Definition.Indexes)
                    {
                        if (ActiveTerm.Index.Equals(index.Label))
                        {
                            sourceIndex = index;
                            break;
                        }
                    }

                    // For the globally active termbase the change goes through the service so
                    // other listeners see the new indexes; for any other termbase only this
                    // viewer's copy is changed.
                    if (ActiveTermbase.Equals(MultiTermServices.TermbaseService.ActiveTermbase))
                    {
                        var termbaseService = MultiTermServices.TermbaseService;

                        // If the term sits in the current target index, source and target are
                        // swapped. Example: source EN, target DE, term in DE gives source DE and
                        // target EN. Otherwise the target stays unchanged.
                        if (ActiveTerm.Index == ActiveTermbase.Target.Label)
                        {
                            termbaseService.SetIndices(sourceIndex, ActiveTermbase.Source);
                        }
                        else
                        {
                            termbaseService.SetIndices(sourceIndex, ActiveTermbase.Target);
                        }
                    }
                    else
                    {
                        var oldSource = ActiveTermbase.Source;
                        ActiveTermbase.Source = sourceIndex;

                        if (ActiveTerm.Index == ActiveTermbase.Target.Label)
                        {
                            ActiveTermbase.Target = oldSource;
                        }
                    }
                }

                var target = ActiveTermbase.Target.Label;
                // When source and target share a label, an empty target is passed to the layout so
                // the same language is not rendered twice.
                if (target.Equals(ActiveTermbase.Source.Label)) target = string.Empty;

                // EntryContainsSource is checked again because the index swap above should now
                // make the source present; without a layout the blank HTML remains.
                if (ActiveTermbase.Layout != null && EntryContainsSource())
                {
                    html = ActiveEntry.ApplyLayout(ActiveTermbase.Source.Label, target, highlightTerm, (LayoutDefinition)ActiveTermbase.Layout);
                }

                if (!ActiveTerm.MatchesFilter)
                {
                    // A term that does not match the active filter is shown on the user-configured
                    // "no filter match" background colour.
                    HtmlView.SetBackground(MultiTermServices.SettingsService.GetUserInterfaceSettings().TermBackgroundColorNoFiltermatch);
                }
            }

            HtmlView.SetHtml(html);

            // An ArgumentException from the title update is ignored when the viewer holds no HTML
            // content.
            try
            {
                UpdateTitle();
            }
            catch (ArgumentException)
            {
                // ..if there is no HTML content in the viewer, then we don't want the title to show
                // the newly chosen termbase - ignore this
            }

            // The permission warning is persistent, so it stays visible until a later refresh of a
            // readable entry replaces it.
            if (!canReadEntry)
            {
                Notify.PersistentMessage(ResourceLibrary.GetString("No_Entry_Read_Permissions"));
            }
            else
            {
                Notify.PersistentMessage("");
            }
        }

        /// <summary>
        /// Checks if the current entry contains the current source index
        /// </summary>
        private bool EntryContainsSource()
        {
            // Compares the entry's index names with the current source label; an entry with no
            // indexes returns false.
            foreach (IEntryIndex index in ActiveEntry.Content.EntryIndexes)
            {
                if (index.IndexName == ActiveTermbase.Source.Label)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the termbase name as it should be appended in the title - if there is more than
        /// one termbase open it will return ' : termbasename' otherwise the base specifier.
        /// </summary>
        /// <returns>' : termbase name' if there is more than one termbase open - the base specifier otherwise.</returns>
        protected override string GetTermbaseSpecifier()
        {
            // Example: with two termbases open and an active termbase named Medical, the title
            // gets " : Medical"; with one termbase open, or no active termbase, the base specifier
            // is used.
            if (MultiTermServices.TermbaseService.Termbases.Count > 1 && ActiveTermbase != null)
            {
                return " : " + ActiveTermbase.Termbase.Name;
            }

            return base.GetTermbaseSpecifier();
        }

        /// <summary>
        /// Asks the viewer to remove itself from the user interface.
        /// </summary>
        /// <returns>True if the viewer accepts the request, false otherwise.</returns>
        public override bool Remove()
        {
            // If we have a termservice whilst we are being removed,
            // let the termservice cancel any edits 
            if (MultiTermServices.TermService != null && EditorActive)
            {                
                // The user is asked to confirm closing only when the termbase is still valid; for
                // an invalid termbase the edit is cancelled without asking.
                if(MultiTermServices.TermbaseService.IsTermbaseValid(ActiveTermbase))
                {
                    if (DialogResult.No == GlobalServices.MessageService.AskYesNoQuestion(Owner, ResourceLibrary.GetString("Ask_CloseEditor")))
                    {
                        // Declining keeps the viewer, its edit and all its event subscriptions
                        // intact.
                        return false;
                    }
                }

                // Both edit passes are cancelled, in the same 1-then-2 order used by EditStart and
                // EditSave.
                MultiTermServices.TermService.CancelEdit(1);
                MultiTermServices.TermService.CancelEdit(2);
            }

            if (EditorActive)
            {
                // Clearing the flag through the setter tells the service that no viewer is editing
                // any more and fires the deactivation event.
                EditorActive = false;
            }

            // Detaches the service handlers registered in AddEventHandlers so the removed viewer
            // no longer reacts to term or termbase events.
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
            MultiTermServices.TermService.EditCutEvent -= this.EditCut;
            MultiTermServices.TermService.EditCopyEvent -= this.EditCopy;
            MultiTermServices.TermService.EditPasteEvent -= this.EditPaste;
            MultiTermServices.TermService.EditCopyFieldEvent -= this.EditCopyField;
            MultiTermServices.TermbaseService.TermbaseActivated -= TermbaseService_TermbaseActivated;
            MultiTermServices.TermbaseService.LayoutChanged -= LayoutChanged;

            MultiTermServices.CatalogueService.ObjectChanged -= CatalogueService_ObjectChanged;

            MultiTermServices.TermService.Zoom -= HtmlView.ZoomChangedByIndexForDefaultLayout;

            return true;
        }

        /// <summary>
        /// Sets the zoom percentage for the main textbox and all zoom-controls
        /// </summary>
        /// <param name="percent">The new zoom percentage</param>
        protected override void Zoom(int percent)
        {
            // Storing the zoom in the shared application status is what lets viewers opened later
            // start at the same zoom.
            MultiTermServices.TermbaseService.ApplicationStatus.Zoom = percent;
            HtmlView.Zoom = percent;
        }

        /// <summary>
        /// Sets the new zoom percentage (through a zoom difference) for the main textbox and all
        /// zoom-controls, limited by 30% and 300%
        /// </summary>
        /// <param name="difference">The difference to zoom with</param>
        protected override void ZoomChange(int difference)
        {
            // Example: zoom 290 with a difference of +20 gives 310, which is clamped to 300; zoom
            // 40 with -20 gives 20, which is raised to 30.
            var newZoom = HtmlView.Zoom + difference;

            // Limit the new zoom-percentage for a maximum of 300 and 30 percent
            if (newZoom < 30)
            {
                newZoom = 30;
            }

            if (newZoom > 300)
            {
                newZoom = 300;
            }

            // An active viewer, or one showing a term, routes the zoom through the service so
            // every subscribed viewer updates; otherwise only this view changes.
            if (Active || ActiveTerm != null)
            {
                MultiTermServices.TermService.SetZoom(newZoom);
            }
            else
            {
                HtmlView.Zoom = newZoom;
            }
        }

        /// <summary>
        /// An F-keys is pressed -> execute the action associated with that button
        /// </summary>
        /// <param name="keys"></param>
        public override void EditorKeyPress(Keys keys)
        {
            // Function keys pressed in the editor run whatever action the action service has bound
            // to that shortcut.
            MultiTermServices.ActionService.ExecuteActionForShortcut(keys);
        }

        /// <summary>
        /// Merges the entry XML with an empty template from the input model, so fields the model
        /// defines but the entry lacks become available for editing.
        /// </summary>
        protected override string ApplyInputModel(string content)
        {
            string dummyEntry;
            string schema;

            // Full-form mode uses the termbase's selected input model and its schema; otherwise
            // the model named "Default input model" and the termbase definition's schema. A
            // missing definition with that name is looked up by indexer, with whatever that lookup
            // does.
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

            // The content string is rewritten in place by the bridge, tagged with the current
            // user, and then returned.
            MultiTermCppBridge.MultiTermCppBridge.MergeItems(ref content, dummyEntry, schema, user, true);

            return content;
        }

        /// <summary>
        /// CatalogueService object changed
        /// </summary>
        private void CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
        {
            // Reacts only to catalogue objects of the globally active termbase; changes to other
            // termbases are ignored.
            if (termbase == null)
            {
                return;
            }
            
            // If this is an Export/InputModel belonging to the active termbase   
            var activeTermbase = MultiTermServices.TermbaseService.ActiveTermbase;
            if (activeTermbase == null || termbase.Id != activeTermbase.Id)
            {
                return;
            }

            // InputModel
            if (type == tCatalogueObjectType.INPUTMODEL)
            {
                // Deleted?
                bool foundInputModelInTermbase = false;
                // Checks whether the termbase's current input model still exists by name; if not,
                // it was deleted.
                foreach (IInputModelDefinition inputModel in activeTermbase.Termbase.InputModelDefinitions)
                {
                    if (inputModel.Name == activeTermbase.InputModel.Name)
                    {
                        foundInputModelInTermbase = true;
                        break;
                    }
                }

                if (!foundInputModelInTermbase)
                {                    
                    // Move to the default one
                    if (activeTermbase.Termbase.InputModelDefinitions.Count > 0)
                    {
                        activeTermbase.InputModel = TermbaseUtilities.GetUseableInputModel(activeTermbase, activeTermbase.Termbase.InputModelDefinitions[0]);
                        MultiTermServices.TermbaseService.SetInputModel(activeTermbase.InputModel);
                        return;
                    }
                }
                else // Changed?
                {
                    // not affected
                    if (activeTermbase.InputModel.Name != name)
                    {
                        return;
                    }

                    // apply directly
                    foreach (IInputModelDefinition inputModel in activeTermbase.Termbase.InputModelDefinitions)
                    {
                        if (inputModel.Name == name)
                        {
                            MultiTermServices.TermbaseService.SetInputModel(inputModel);
                            return;
                        }
                    }
                }
            }
            // Export
            else if (type == tCatalogueObjectType.EXPORTDEFINITION)
            {
                // Deleted?
                bool foundExportInTermbase = false;
                foreach (IExportDefinition exportDefinition in activeTermbase.Termbase.ExportDefinitions)
                {
                    // A null current export definition counts as found at the first definition, so
                    // with any definitions present the changed branch below runs instead of the
                    // default fallback.
                    if (activeTermbase.ExportDefinition == null || exportDefinition.Name == activeTermbase.ExportDefinition.Name)
                    {
                        foundExportInTermbase = true;
                        break;
                    }
                }

                if (!foundExportInTermbase)
                {
                    // Move to the default one
                    if (activeTermbase.Termbase.ExportDefinitions.Count > 0)
                    {
                        // After a deletion the first remaining export definition becomes current;
                        // with none left nothing changes.
                        activeTermbase.ExportDefinition = TermbaseUtilities.GetUseableExport(activeTermbase, activeTermbase.Termbase.ExportDefinitions[0]);
                        return;
                    }
                }
                else // Changed?
                {
                    // not affected
                    if (activeTermbase.ExportDefinition != null && activeTermbase.ExportDefinition.Name != name)
                    {
                        return;
                    }

                    // Apply directly
                    foreach (IExportDefinition exportDefinition in activeTermbase.Termbase.ExportDefinitions)
                    {
                        if (exportDefinition.Name == name)
                        {
                            activeTermbase.ExportDefinition = exportDefinition;
                            return;
                        }
                    }
                }
            }
        }

        public override void EditStart()
        {
            // Editing starts only when not already active; pass 1 runs before pass 2, matching
            // save and cancel.
            if (!EditorActive)
            {
                // Call StartEdit
                // First check for pass 1
                MultiTermServices.TermService.StartEdit(1);

                // Next check for pass 2
                MultiTermServices.TermService.StartEdit(2);
            }
        }
        public override void EditSave()
        {
            // Saving is ignored unless this viewer is editing.
            if (EditorActive)
            {
                // Call SaveEdit
                // First check for pass 1
                MultiTermServices.TermService.SaveEdit(1);

                // Next check for pass 2
                MultiTermServices.TermService.SaveEdit(2);
            }
        }

        public override void EditCancel()
        {
            if (EditorActive)
            {
                // Call CancelEdit
                // First check for pass 1
                MultiTermServices.TermService.CancelEdit(1);

                // Next check for pass 2
                MultiTermServices.TermService.CancelEdit(2);
            }
            // The base cancel runs even when no edit was active.
            base.EditCancel();
        }

        protected override void CloseCurrentWindow()
        {
            MultiTermServices.TermService.RequestCloseTermWindow();
        }

        protected override void StartEdit()
        {
            // Picks up the current input-model mode right before editing, since it may have
            // changed since the last refresh.
            HtmlView.Host.FullFormInputModel = MultiTermServices.TermbaseService.ApplicationStatus.FullFormInputModel;
            base.StartEdit();
        }

        protected override void HandleEntrySaved(bool entrySaved)
        {
            // After a successful save that followed a merge, the user is asked whether the
            // merged-away entries should be deleted.
            if (_MergeEntries != null && entrySaved)
            {
                if (DialogResult.Yes == GlobalServices.MessageService.AskYesNoQuestion(
                                            MultiTermServices.TermService.Context.Window.NativeWindow,
                                            PluginResources.Ask_Merge_Delete))
                {
                    DeleteMergeEntries();
                }
            }

            // The merge list is always cleared, so a later ordinary save never offers to delete
            // entries again.
            _MergeEntries = null;
        }

        /// <summary>
        /// Delete the currently focused term and its entry, if any.
        /// </summary>
        private void EditDelete(int pass)
        {
            // Only the active viewer acts on delete, and only on pass 1, so a two-pass request
            // deletes once.
            if (!Active)
            {
                return;
            }
            // Only allow deletion on pass 1
            if (pass != 1)
            {
                return;
            }

            var entry = ActiveEntry;

            // Listeners hear of the deletion before the entry is unlocked and deleted; they are
            // notified even if the delete then fails.
            FireTermDeletedEvent(entry);

            TermUtilities.UnlockEntry(entry, ActiveTermbase);

            try
            {
                entry.Delete();
            }
            catch (Exception e)
            {
                string msg = e.Message;
                string cpation = ResourceLibrary.GetString("Delete_Entry_Fail_Caption");
                MessageBox.Show(msg, cpation, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void EditCut()
        {
            // Clipboard commands are handed to the embedded HTML view's command handling.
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
            // Copies the field text the editor's script last saved.
            HtmlView.InvokeScript("copySavedFieldTextToClipboard");
        }

        public string GetEditorStatus()
        {
            return HtmlView.GetEditorStatus();
        }

        /// <summary>
        /// Returns true when merging must be blocked, despite the name. It blocks an inactive
        /// viewer outside the default layout, and, in the default layout, a viewer whose entry
        /// differs from the service's active entry.
        /// </summary>
        private bool CurrentEntryActive()
        {
            bool returnValue = false;

            // If the editor is active in another tab
            bool termViewLock = (!Active && ActiveTermbase.Layout.Name != PluginResources.Default_Layout_Name);
            returnValue |= termViewLock;

            // If the currenty entry is not active and the layout is the default layout
            // (in other layouts multiple terms can have the same entry)
            bool defaultLock = (MultiTermServices.TermService.ActiveEntry.ID != ActiveEntry.ID && ActiveTermbase.Layout.Name == PluginResources.Default_Layout_Name);
            returnValue |= defaultLock;
            return returnValue;
        }

        private void EditMerge(int pass)
        {
            // if we do not have the current entry active we should not be able to merge
            if (CurrentEntryActive())
            {
                // A blocked viewer returns before the pass check, so no merge state is touched.
                return;
            }

            // Only allow merge on pass 1
            if (pass != 1)
            {
                return;
            }

            // Stops if the entry cannot be locked, write access is missing, or merging fails; in
            // those cases the content is left unchanged.
            if (!MergeEntries())
            {
                return;
            }

            TelemetryHelper.TrackSimpleEvent("Merge Entries", null);

            // Records which entries were folded in, so they can be deleted after the merged entry
            // is saved.
            GetMergeEntries();

            // In the default layout the merge is treated as saved straight away: the user is asked
            // about deleting the merged entries and no editor is opened.
            if (ActiveTermbase.Layout.Name == PluginResources.Default_Layout_Name)
            {
                // allways delete and refresh
                HandleEntrySaved(true);
                return;
            }

            // In other layouts the merged content is opened in the editor as an existing entry, so
            // the user can review it and save it.
            EditorActive = true;
            HtmlView.Host.AddingEntry = false;
            HtmlView.Host.Entry = ActiveEntry;
            StartEdit();
        }

        private bool MergeEntries()
        {
            string retstring = null;

            // The active entry is locked first; on failure the lock's message is shown and the
            // merge is abandoned.
            if (!TermUtilities.LockEntry(ActiveEntry, out retstring))
            {
                GlobalServices.MessageService.ShowInformation(Owner, retstring);
                return false;
            }

            // Find all open entries
            var entries = new List<IEntry>();
            // Collects the entries behind every open term except the active term, each entry only
            // once, from the globally active termbase by numeric id.
            foreach (ITermHit term in MultiTermServices.TermService.OpenTerms)
            {
                int id = Convert.ToInt32(term.Id);
                IEntry entry = MultiTermServices.TermbaseService.ActiveTermbase.Termbase.Entries.Item(id);

                if (term == MultiTermServices.TermService.ActiveTerm || entries.Contains(entry))
                {
                    continue;
                }

                entries.Add(entry);
            }

            // Without write access to every entry involved, the lock taken above is released
            // before giving up.
            if (!VerifyEntries(ActiveEntry, entries))
            {
                TermUtilities.UnlockEntry(ActiveEntry, ActiveTermbase);
                return false;
            }

            // The active entry is first expanded with the input model template, then each other
            // entry's items are merged into it in order.
            string mergedItems = ApplyInputModel(ActiveEntry.Content.Content);
            string schema = MultiTermServices.TermbaseService.ActiveTermbase.InputModel._GetSchema();
            string user = TermUtilities.GetCurrentUser(ActiveTermbase);

            foreach (var entry in entries)
            {
                string itemsToMerge = entry.Content.Content;
                //Merge Items - Note: The merged string does not have the Transaction Tags.
                MultiTermCppBridge.MultiTermCppBridge.MergeItems(ref mergedItems, itemsToMerge, schema, user, false);
            }

            //Add Transaction info
            MultiTermCppBridge.MultiTermCppBridge.AddTransactionUserInfo(user, ref mergedItems);

            // The merged XML replaces the active entry's content in memory only; it is stored when
            // the edit is saved.
            ActiveEntry.Content.Content = mergedItems;

            return true;
        }

        private bool VerifyEntries(IEntry mainEntry, IEnumerable<IEntry> entries)
        {
            // Write access is checked first for the main entry, then for each other entry; the
            // loop stops at the first entry without access.
            var hasMainWriteAccess = TermUtilities.HasEntryClassWriteAccess(ActiveTermbase, mainEntry);

            if (hasMainWriteAccess)
            {
                foreach (IEntry entry in entries)
                {
                    hasMainWriteAccess = TermUtilities.HasEntryClassWriteAccess(ActiveTermbase, entry);

                    if (!hasMainWriteAccess)
                    {
                        break;
                    }
                }
            }

            // One error message covers any missing write access, whichever entry caused it.
            if (!hasMainWriteAccess)
            {
                GlobalServices.MessageService.ShowError(Owner, ResourceLibrary.GetString("Entry_No_WriteAccess"));
            }

            return hasMainWriteAccess;
        }

        /// <summary>
        /// Get the entries that are going to be merged
        /// </summary>
        private void GetMergeEntries()
        {
            // Mirrors the collection in MergeEntries, but skips by entry identity against
            // ActiveEntry instead of by active term.
            _MergeEntries = new List<IEntry>();

            // Find all open entries
            foreach (ITermHit term in MultiTermServices.TermService.OpenTerms)
            {
                int id = Convert.ToInt32(term.Id);
                IEntry entry = MultiTermServices.TermbaseService.ActiveTermbase.Termbase.Entries.Item(id);

                if (ActiveEntry == entry || _MergeEntries.Contains(entry))
                {
                    continue;
                }

                _MergeEntries.Add(entry);
            }
        }

        private void DeleteMergeEntries()
        {
            if (_MergeEntries != null)
            {
                // Delete the merged entries
                foreach (IEntry entry in _MergeEntries)
                {
                    FireTermDeletedEvent(entry);

                    // Each entry is unlocked and deleted on its own, so one failure is reported
                    // and the remaining entries are still processed.
                    try
                    {
                        entry.LockEntry(MtLockingState.mtUnlock);
                        entry.Delete();
                    }
                    catch (Exception e)
                    {
                        string msg = e.Message;
                        string cpation = ResourceLibrary.GetString("Delete_Entry_Fail_Caption");
                        MessageBox.Show(msg, cpation, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // Asks the service to close the windows left showing entries that no longer exist.
                MultiTermServices.TermService.RequestCloseInvalidWindows();
            }
        }

        protected override void EditorRightClick()
        {
            var editorstate = GetEditorStatus();
            // An editor status containing "modern" selects the reduced tab menu, which offers
            // merge only with several terms open and no add, edit or delete.
            bool keepTabOpen = (editorstate.IndexOf("modern") != -1);  // When found, the layout is considered modern.

            // The menu is rebuilt from scratch on every right click so it reflects the current
            // editing state.
            ContextMenu.Clear();

            ContextMenu.Add("MultiTerm.Studio.EditCutAction");
            ContextMenu.Add("MultiTerm.Studio.EditCopyAction");
            ContextMenu.Add("MultiTerm.Studio.EditPasteAction");
            ContextMenu.Add("MultiTerm.Studio.EditCopyFieldAction");
            ContextMenu.Add(ContextMenu.CreateCommandBarSeparator("views_separator"));

            if (keepTabOpen)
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

                // While editing, only save and cancel are offered; otherwise add-copy, edit and
                // delete, with merge only when more than one term is open.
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
