/*
 * Builds the filter view part of the translation memory manager. The constructor stores the
 * injected services. OnInit builds a toolbar holding a label, a filter drop-down and filter
 * actions. GetControl creates the main control on its first call and returns that same instance
 * afterwards. The drop-down and the main control are both set up with the same management service
 * instance.
 */
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	 class FilterSearchViewPart : AbstractViewPart
    {
        private readonly ITranslationMemoryManagementService _tmmService;
        private readonly IMessageService _messageService;
        private readonly Garletor.Desktop.Platform.InternalUI.IInternalUIFactory _internalUIFactory;

        /// <summary>
        /// Stays null until GetControl is first called.
        /// </summary>
        private FilterSearchViewPartControl _control;

        public FilterSearchViewPart(IMessageService messageService, Garletor.Desktop.Platform.InternalUI.IInternalUIFactory internalUIFactory,
            ITranslationMemoryManagementService tmManagementService)
            : base()
        {
            this._messageService = messageService;
            this._internalUIFactory = internalUIFactory;

            this._tmmService = tmManagementService;
        }
        protected override void OnInit(Garletor.Core.Settings.ISettingsGroup settings)
        {
            base.OnInit(settings);

            // The toolbar is created with a fixed identifier, and its display name and description
            // come from string resources.
            var maintenanceViewPartToolBar = CommandBars.ToolBars.AddToolBar("TranslationMemoryManagerView_FilterToolBar",
                StringResources.TranslationMemoryManagerView_FilterToolBar,
                StringResources.TranslationMemoryManagerView_FilterToolBar_Description);

            var filterlabel = _internalUIFactory.CreateCommandBarLabel("Maintenance_FilterDropDownToolBarLabel");
            filterlabel.Text = StringResources.TranslationMemoryManagerView_FilterDropDownToolBarLabel;
            // The label is added before the drop-down, so it sits ahead of it in the toolbar.
            filterlabel.SizingMode = CommandBarLabelSizingMode.StandardText;
            maintenanceViewPartToolBar.Add(filterlabel);

            var filterDropDown = new FilterDropDownControl();
            // The drop-down is given the management service before it is wrapped in a command bar
            // control and added to the toolbar.
            filterDropDown.Setup(_tmmService);

            var filterDropDownButtonControl = _internalUIFactory.CreateCommandBarControl("Maintenance_FilterDropDownCommandBarControl",
            StringResources.TM_FilterDropDown_Name, filterDropDown);

            maintenanceViewPartToolBar.Add(filterDropDownButtonControl);

            // Each filter action is added by its identifier string, not by an object.
            maintenanceViewPartToolBar.Add("Maintenance_AddFilterAction");
            maintenanceViewPartToolBar.Add("Maintenance_SaveFilterAction");
            maintenanceViewPartToolBar.Add("Maintenance_DeleteFilterAction");
            maintenanceViewPartToolBar.Add("Maintenance_RevertToSavedFilterAction");
            maintenanceViewPartToolBar.Add("Maintenance_ImportFiltersFromFileAction");
            maintenanceViewPartToolBar.Add("Maintenance_ExportFiltersToFileAction");
        }

        public override IInternalUIControl GetControl()
        {
            // The service is passed to Setup only when the control is created, so later calls
            // return the already configured control.
            if (_control == null)
            {
                _control = new FilterSearchViewPartControl(_messageService);
                _control.Setup(_tmmService);
            }
            return _control;
        }
    }
}
