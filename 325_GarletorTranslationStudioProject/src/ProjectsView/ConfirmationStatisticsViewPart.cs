/*
 * Shows confirmation statistics for the projects currently selected in the projects view, with a
 * toolbar that sets the statistics scope, the table display format and the chart display unit. The
 * control and toolbar are built once, on the first GetControl call, and the two display combos
 * push each new selection straight into the control. The selected projects are copied from the
 * projects view service into the control when it is created and on every Refresh. A
 * selection-change event from the service asks for a lazy refresh instead of updating at once.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    internal class ConfirmationStatisticsViewPart : AbstractViewPart
    {
        /// <summary>
        /// Supplies the selected projects and the change event; UpdateDetails checks it for null
        /// before reading it.
        /// </summary>
        private readonly IProjectsViewService _service;
        private ProjectConfirmationStatisticsViewPartViewPartControl _control;
        private DisplayFormatComboBox _tableCombo;
        private DisplayUnitComboBox _chartCombo;
        private readonly Garletor.Desktop.Platform.InternalUI.IInternalUIFactory _internalUIFactory;
        private readonly IProjectsViewService _projectsViewService;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="projectsViewService">Provides a way for view parts to access the list of currently selected projects.</param>
        public ConfirmationStatisticsViewPart(Garletor.Desktop.Platform.InternalUI.IInternalUIFactory internalUIFactory, IProjectsViewService projectsViewService)
        {
            _internalUIFactory = internalUIFactory;
            _service = projectsViewService;
        }

        #region private methods

        /// <summary>
        /// Both handlers are wired up only in GetControl, after _control exists, so they never see
        /// a null control.
        /// </summary>
        private void _chartCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.DisplayValue = _chartCombo.DisplayUnit;
        }

        private void _tableCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.DisplayFormat = _tableCombo.DisplayFormat;
        }

        #endregion

        #region AbstractViewPart implementation

        /// <summary>
        /// Gets the user control for this view part.
        /// This control will automatically be hosted in a panel and added to the host window, that is, unless you've implemented your own host window by implementing
        /// an <see cref="IViewPartHostWindowFactory"/>, in which case you're responsible for making sure the controls are hosted properly.
        /// </summary>
        public override IInternalUIControl GetControl()
        {
            // Returning the cached control keeps the toolbar from being built twice and the
            // selection handler from being subscribed twice on repeated calls.
            if (_control != null) return _control;
    
            _control = new ProjectConfirmationStatisticsViewPartViewPartControl();

            // *************************
            // * ADD TOOLBAR TO VIEWPART
            // *************************
            var toolBar = CommandBars.ToolBars.AddToolBar("ConfirmationStatisticsViewPart",
                                                          "ConfirmationStatisticsViewPart", "ConfirmationStatisticsViewPart");

            var label = _internalUIFactory.CreateCommandBarLabel("Scope");
            label.Text = StringResources.ConfirmationStatisticsViewPart_Scope;
            label.SizingMode = CommandBarLabelSizingMode.AutoSize;
            toolBar.Add(label);

            // The scope combo belongs to the control itself and is only wrapped here for the
            // toolbar, so the control handles scope changes without a handler in this class.
            var flagsCombo = _internalUIFactory.CreateCommandBarControl("FlagsCombo", "FlagsCombo", _control.FlagsComboBox);

            toolBar.Add(flagsCombo);


            label = _internalUIFactory.CreateCommandBarLabel("TableDisplay");
            label.Text = StringResources.ConfirmationStatisticsViewPart_TableDisplay;
            label.SizingMode = CommandBarLabelSizingMode.AutoSize;
            toolBar.Add(label);

            _tableCombo = new DisplayFormatComboBox();
            _tableCombo.SelectedIndexChanged += _tableCombo_SelectedIndexChanged;

            var combo = _internalUIFactory.CreateCommandBarControl("TableCombo", "TableCombo", _tableCombo);    
            toolBar.Add(combo);


            label = _internalUIFactory.CreateCommandBarLabel("ChartDisplay");
            label.Text = StringResources.ConfirmationStatisticsViewPart_ChartDisplay;
            label.SizingMode = CommandBarLabelSizingMode.AutoSize;
            toolBar.Add(label);

            _chartCombo = new DisplayUnitComboBox();
            _chartCombo.SelectedIndexChanged += _chartCombo_SelectedIndexChanged;

            combo = _internalUIFactory.CreateCommandBarControl("ChartCombo", "ChartCombo", _chartCombo); 

            toolBar.Add(combo);
   
            // Runs after _control is assigned, so the first display already shows the current
            // selection instead of returning early at the null guard.
            UpdateDetails();

            // Subscribed only once, since later calls return at the cached-control check.
            _service.SelectedProjectsChanged += _service_SelectedProjectsChanged;
            return _control;
        }

        /// <summary>
        /// Refreshes the part.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            UpdateDetails();
        }

        private void UpdateDetails()
        {
            // Refresh can run before GetControl has created the control, so this returns without
            // effect until then.
            if (_control == null || _service == null)
            {
                return;
            }

            _control.Projects = _service.SelectedProjects;
        }

        private void _service_SelectedProjectsChanged(object sender, EventArgs e)
        {
            // Defers the update through the base class rather than calling UpdateDetails directly.
            RefreshLazily();
        }

        #endregion
    }
}
