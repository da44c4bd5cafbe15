/*
 * Builds the editing, task and input-model groups on a ribbon tab and keeps the input-model
 * drop-down in step with the termbase service. The constructor reuses or creates the three groups,
 * fills them once through Build, then subscribes to combo-box, termbase and catalogue events.
 * UpdateInputModel refills the drop-down whenever a termbase becomes active or its catalogue
 * changes, and clears the _UserAction flag while it does so, so that the refill is not sent back
 * to the service as a user choice. When the default layout is shown, a change of input model
 * triggers RefreshEditor, which switches layouts away and back again.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Editor.Actions.Edit;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Ribbons
{
    public partial class EditRibbon
    {
        /// <summary>
        /// Tab that owns the three groups; the Add* methods place the groups on it.
        /// </summary>
        private IRibbonTab _RibbonTab;
        private ICatalogueService _CatalogueService;
        /// <summary>
        /// Lowered by UpdateInputModel while it refills the drop-down, so that selection changes
        /// made by code are not passed to the termbase service.
        /// </summary>
        private bool _UserAction = true;
        private ICommandBarComboBox _InputModels;
        /// <summary>
        /// Guards Build, so the actions and combo box are added to the groups only once.
        /// </summary>
        private bool _actionsAdded;
        private IRibbonGroup _editingGroup;
        private IRibbonGroup _taskGroup;
        private IRibbonGroup _inputModelGroup;

        public EditRibbon(IRibbonTab ribbonTab, ICatalogueService catalogueService, ITermbaseService termbaseService)
        {
            _RibbonTab = ribbonTab;

            _CatalogueService = catalogueService;
            _TermbaseService = termbaseService;

            // A group already registered under the same path is reused, and one is created only
            // when the lookup returns null, so the tab never holds two groups with one path.
            _editingGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTEditingRibbonGroup") ?? _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTEditingRibbonGroup", PluginResources.EditingRibbonGroup);
            _taskGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTTasksRibbonGroup") ?? _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTTasksRibbonGroup", PluginResources.TasksRibbonGroup);
            _inputModelGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTInputModelRibbonGroup") ?? _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTInputModelRibbonGroup", PluginResources.InputModelRibbonGroup);

            // Build runs after this reset, and AddEventHandlers needs the combo box that Build
            // creates, so these three lines must keep their order.
            _actionsAdded = false;
            Build();
            AddEventHandlers();
        }

        public void AddEditingGroup()
        {
            _RibbonTab.Add(_editingGroup);
        }

        public void AddInputModelGroup()
        {
            _inputModelGroup.LayoutDirection = LayoutDirection.Horizontal;
            _RibbonTab.Add(_inputModelGroup);
        }

        public void AddTaskGroup()
        {
            _taskGroup.LayoutDirection = LayoutDirection.Horizontal;
            _RibbonTab.Add(_taskGroup);
        }

        /// <summary>
        /// Fills the three groups by command id and creates the disabled input-model combo box; the
        /// combo box is enabled only when a termbase is activated.
        /// </summary>
        private void Build()
        {
            if (_actionsAdded)
            {
                return;
            }

            // Editing Ribbon
            _editingGroup.Add("MultiTerm.Studio.EditAddAction");
            _editingGroup.Add("MultiTerm.EditStartAction");
            _editingGroup.Add("MultiTerm.Studio.EditSaveAction");
            _editingGroup.Add("MultiTerm.EditDeleteAction");
            _editingGroup.Add("MultiTerm.EditAddCopyAction");
            _editingGroup.Add("MultiTerm.Studio.EditMergeAction");
            _editingGroup.Add("MultiTerm.Studio.EditCancelAction");
            _editingGroup.Add("MultiTerm.Studio.CloseCurrentTabAction");
            _editingGroup.Add("MultiTerm.Studio.CloseAllTabsAction");
            _editingGroup.Add("MultiTerm.Studio.EditCutAction");
            _editingGroup.Add("MultiTerm.Studio.EditCopyAction");
            _editingGroup.Add("MultiTerm.Studio.EditPasteAction");
            _editingGroup.Add("MultiTerm.Studio.EditCopyFieldAction");

            // Task Ribbon
            _taskGroup.Add("MultiTerm.Studio.BatchEditAction");
            _taskGroup.Add("MultiTerm.Studio.BatchDeleteAction");

            // Input Model
            _InputModels = _inputModelGroup.CreateCommandBarComboBox("MultiTerm.Studio.InputModelControl");
            _InputModels.DropDownStyle = CommandBarComboBoxDropDownStyle.DropDownList;
            _InputModels.Width = 140;
            _InputModels.Enabled = false;
            _InputModels.KeyTip = PluginResources.InputModelsCombo_KeyTip;
            _inputModelGroup.Add(_InputModels);

            _inputModelGroup.Add("MultiTerm.Studio.EditInputModelAction");
            _InputModels.Enabled = false;

            _actionsAdded = true;
        }

        private void AddEventHandlers()
        {
            _InputModels.SelectedIndexChanged += _InputModels_SelectedIndexChanged;
            _TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
            _TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
            _TermbaseService.FullFormInputModelChanged += _TermbaseService_FullFormInputModelChanged;
            _CatalogueService.ObjectChanged += _CatalogueService_ObjectChanged;
        }

        /// <summary>
        /// Refills the drop-down only when the changed catalogue object belongs to the active
        /// termbase, compared by Id; a null termbase on either side ends the call.
        /// </summary>
        private void _CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
        {
            if ((termbase == null) || (_TermbaseService.ActiveTermbase == null))
            {
                return;
            }

            if (termbase.Id == _TermbaseService.ActiveTermbase.Id)
            {
                UpdateInputModel(termbase);
            }
        }

        /// <summary>
        /// Brings the checked state of the full-form input-model action in line with the
        /// application status, then redraws the editor if the default layout is in use.
        /// </summary>
        private void _TermbaseService_FullFormInputModelChanged(bool fullForm)
        {
            ICommandBarAction action = _inputModelGroup["MultiTerm.Studio.EditInputModelAction"] as ICommandBarAction;

            IApplicationStatus apps = _TermbaseService.ApplicationStatus;

            if (action.Action.Checked != apps.FullFormInputModel)
            {
                // DoNotExecute is set to true just before the assignment and reset right after it,
                // so the flag covers only this change made by code.
                EditInputModelAction.DoNotExecute = true;
                action.Action.Checked = apps.FullFormInputModel;
                EditInputModelAction.DoNotExecute = false;
            }

            if( (_TermbaseService.ActiveTermbase != null) && (_TermbaseService.ActiveTermbase.Layout.Name == PluginResources.Default_Layout_Name))
            {
                RefreshEditor();
            }
        }

        /// <summary>
        /// Sends the user's choice to the termbase service; a null or non-ComplexListItem selection
        /// passes a null input model to SetInputModel.
        /// </summary>
        private void _InputModels_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_UserAction)
            {
                ComplexListItem item = _InputModels.SelectedItem as ComplexListItem;

                IInputModelDefinition imodef = null;

                if (item != null)
                {
                    // UpdateInputModel stores each definition under the "item" key, so this reads
                    // back the definition behind the shown name.
                    imodef = item.Features["item"] as IInputModelDefinition;
                }

                _TermbaseService.SetInputModel(imodef);
                _TermbaseService.SetDefaultFocus();

                // Only the default layout is rebuilt through RefreshEditor after an input-model
                // change.
                if(_TermbaseService.ActiveTermbase.Layout.Name == PluginResources.Default_Layout_Name)
                {
                    RefreshEditor();
                }
            }
        }

        /// <summary>
        /// Forces the active layout to be applied again by switching to the first layout that is
        /// neither the default nor "Flags layout", then back to the saved one. If there is no such
        /// layout, only the final SetLayout call runs.
        /// </summary>
        private void RefreshEditor()
        {
            ILayoutDefinition orgLayout = _TermbaseService.ActiveTermbase.Layout;
            LayoutDefinitions orgLayouts = _TermbaseService.ActiveTermbase.LayoutDefinitions;

            foreach (LayoutDefinition layout in orgLayouts)
            {
                if ((layout.Name != PluginResources.Default_Layout_Name) && (layout.Name != "Flags layout"))
                {
                    _TermbaseService.SetLayout(layout);
                    break;
                }
            }

            _TermbaseService.SetLayout(orgLayout);
        }

        /// <summary>
        /// A null termbase empties and disables the drop-down; any other termbase refills and
        /// enables it.
        /// </summary>
        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            UpdateInputModel(termbase);
            _InputModels.Enabled = termbase != null;
        }

        /// <summary>
        /// Calls with pass 1 are ignored; on a later pass, if no termbase is left active, the
        /// drop-down is cleared and disabled by reusing the activation handler with null.
        /// </summary>
        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            if (pass == 1)
            {
                return;
            }

            if (_TermbaseService.ActiveTermbase == null)
            {
                _TermbaseService_TermbaseActivated(null);
            }
        }

        /// <summary>
        /// Rebuilds the drop-down from the usable input models of the termbase and sets the text
        /// shown. The definition named "Default input model" is shown under the localized
        /// "No_InputModel" string, both in the list and in the text.
        /// </summary>
        private void UpdateInputModel(TermbaseStatus termbase)
        {
            _UserAction = false;
            _InputModels.Items.Clear();
            _InputModels.Text = "";

            if (termbase == null)
            {
                return;
            }

            bool useable = false;

            // Example: models A (usable) and B (not usable) with B current give a list holding
            // only A, useable stays false, and the text comes from GetUseableInputModel called
            // with the first definition.
            foreach (IInputModelDefinition imodef in termbase.Termbase.InputModelDefinitions)
            {
                if (imodef.Usability == mtObjectUsability.mtObjectUsable)
                {
                    ComplexListItem item = new ComplexListItem();

                    if ("Default input model" == imodef.Name)
                    {
                        item.Name =  ResourceLibrary.GetString("No_InputModel");
                    }
                    else
                    {
                        item.Name = imodef.Name;
                    }
                    item.Features["item"] = imodef;
                    _InputModels.Items.Add(item);

                    // Marks that the termbase's current model is among the listed ones, so its own
                    // name can be shown.
                    if (imodef.Name == termbase.InputModel.Name)
                    {
                        useable = true;
                    }
                }
            }

            if (!useable)
            {
                // With no definitions at all, the text stays empty.
                if (termbase.Termbase.InputModelDefinitions.Count > 0)
                {
                    if (TermbaseUtilities.GetUseableInputModel(termbase, termbase.Termbase.InputModelDefinitions[0]).Name  == "Default input model")
                    {
                        _InputModels.Text =  ResourceLibrary.GetString("No_InputModel");
                    }
                    else
                    {
                        _InputModels.Text = TermbaseUtilities.GetUseableInputModel(termbase, termbase.Termbase.InputModelDefinitions[0]).Name;
                    }
                }
            }
            else
            {
                if (termbase.InputModel.Name == "Default input model")
                {
                    _InputModels.Text = ResourceLibrary.GetString("No_InputModel");
                }
                else
                {
                    _InputModels.Text = termbase.InputModel.Name;
                }
            }

            // Raised again only on this path, after the list and text are complete.
            _UserAction = true;
        }
    }
}
