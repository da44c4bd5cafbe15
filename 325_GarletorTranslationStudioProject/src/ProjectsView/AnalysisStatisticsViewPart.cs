/*
 * Registers and implements a docked part of the projects view that shows analysis statistics for
 * the selected projects. The metadata class supplies its ids, resource title, icon and a
 * bottom-docked layout placed after the confirmation statistics part. The view part builds its
 * control lazily on the first GetControl call. It adds a toolbar with labelled format and unit
 * combo boxes, pushes their selection into the table control and restores their indices from
 * settings. A change in project selection triggers a lazy refresh that hands the selected projects
 * to the control, and SaveState writes the combo indices back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Statistics;
using Garletor.TranslationStudio.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    class AnalysisStatisticsViewPartMetadata : IViewPartMetadata
    {
		public string Id
		{
			get { return "ProjectsView_AnalysisStatisticsViewPart"; }
		}

		public string TargetViewId
		{
			get { return "ProjectsView"; }
		}

        public string TargetViewName
        {
            get { return Garletor.Desktop.Platform.StringResources.ProjectsView_Name; }
        }

		public string Title { get; set; } = StringResources.ProjectsView_AnalysisStatisticsViewPart_Name;

		public string Description { get; set; } = StringResources.ProjectsView_AnalysisStatisticsViewPart_Description;

		public Icon Icon { get; set; } = ImageResources.ProjectsView_AnalysisStatisticsViewPart_Icon;

		/// <summary>
		/// Marked as context sensitive; the flag is the only one set.
		/// </summary>
		public ViewPartMetadataFlags Flags
		{
			get { return ViewPartMetadataFlags.IsContextSensitive; }
		}

		public Type ViewPartType
		{
			get { return typeof (AnalysisStatisticsViewPart); }
		}

		/// <summary>
		/// There is one layout. InsertAfter names the Id of ConfirmationStatisticsViewPartMetadata,
		/// which places this part after that one. It prefers a height of 300 and keeps at least 200
		/// by 150.
		/// </summary>
		public System.Collections.Generic.IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new System.Collections.Generic.List<DockingViewPartLayoutInfo>
		{
		    new DockingViewPartLayoutInfo
		    {
		        PreferredGroupStyle = DockingGroupStyle.Independent,
		        PreferredHeight = 300,
		        PreferredLocation = DockedLocation.Bottom,
		        MinimumWidth = 200,
		        MinimumHeight = 150,
		        InsertAfter = "ProjectsView_ConfirmationStatisticsViewPart",
		        TargetConfigurationId = String.Empty
		    }
		};
    }

    /// <summary>
    /// OnInit must run before GetControl, because GetControl reads _settings to restore the combo
    /// selections.
    /// </summary>
    class AnalysisStatisticsViewPart : AbstractViewPart
    {
        private AnalysisStatisticsViewPartControl _control;

        private DisplayFormatComboBox _displayFormatCombo;

        private DisplayUnitComboBox _displayUnitCombo;

        /// <summary>
        /// Each key is used both as the settings key and as the id of the matching toolbar label.
        /// </summary>
        private const string DisplayUnitKey = "DisplayUnit";

        private const string DiskplayFormatKey = "DisplayFormat";

        private readonly IInternalUIFactory _internalUIFactory;

        private readonly IProjectsViewService _projectsViewService;

        /// <summary>
        /// This is assigned from _projectsViewService only when the control is built; UpdateDetails
        /// reads this field.
        /// </summary>
        private IProjectsViewService _service;

        private ISettingsGroup _settings;

        public AnalysisStatisticsViewPart(IInternalUIFactory internalUIFactory, IProjectsViewService projectsViewService)
        {
            _internalUIFactory = internalUIFactory;
            _projectsViewService = projectsViewService;
        }

        /// <summary>
        /// Keeps the group so that GetControl can read it and SaveState can write it.
        /// </summary>
        protected override void OnInit(ISettingsGroup settings)
        {
            _settings = settings;
            base.OnInit(settings);
        }

        private void _displayUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.TableControl.DisplayUnit = _displayUnitCombo.DisplayUnit;
        }

        private void _displayFormatCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.TableControl.DisplayFormat = _displayFormatCombo.DisplayFormat;
        }

        /// <summary>
        /// The first call builds the control, the toolbar and the event hook-ups. Later calls
        /// return the same control, so the SelectedProjectsChanged subscription happens once.
        /// </summary>
        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new AnalysisStatisticsViewPartControl();
                _service = _projectsViewService;
                _service.SelectedProjectsChanged += _service_SelectedProjectsChanged;
                IToolBar toolBar = CommandBars.ToolBars.AddToolBar("AnalysisStatisticsViewPart", "AnalysisStatisticsViewPart", "AnalysisStatisticsViewPart");

                ICommandBarLabel analysisFormatLbl = _internalUIFactory.CreateCommandBarLabel(DiskplayFormatKey);
                analysisFormatLbl.Text = StringResources.AnalysisStatisticsViewPart_DisplayFormat;
                analysisFormatLbl.SizingMode = default(CommandBarLabelSizingMode);
                toolBar.Add(analysisFormatLbl);

                _displayFormatCombo = new DisplayFormatComboBox();
                _displayFormatCombo.SelectedIndexChanged += _displayFormatCombo_SelectedIndexChanged;
                ICommandBarControl analysisFormatCbCtl = _internalUIFactory.CreateCommandBarControl("DisplayFormatCombo", "DisplayFormatCombo", _displayFormatCombo);
                toolBar.Add(analysisFormatCbCtl);

                ICommandBarLabel analysisUnitLbl = _internalUIFactory.CreateCommandBarLabel(DisplayUnitKey);
                analysisUnitLbl.Text = StringResources.AnalysisStatisticsViewPart_DisplayUnit;
                analysisUnitLbl.SizingMode = default(CommandBarLabelSizingMode);
                toolBar.Add(analysisUnitLbl);

                _displayUnitCombo = new DisplayUnitComboBox();
                _displayUnitCombo.SelectedIndexChanged += _displayUnitCombo_SelectedIndexChanged;
                ICommandBarControl analysisUnitCbCtl = _internalUIFactory.CreateCommandBarControl("ChartCombo", "ChartCombo", _displayUnitCombo);
                toolBar.Add(analysisUnitCbCtl);

                // Each stored enum value is cast to int and used as the combo index, so the combo
                // item order has to match the enum values. Defaults are ShowPercentage and Words.
                // The handlers are attached above, so if the assignment raises
                // SelectedIndexChanged, the table control receives the restored value.
                _displayFormatCombo.SelectedIndex = (int)_settings.GetSetting(DiskplayFormatKey, DisplayFormat.ShowPercentage).Value;
                _displayUnitCombo.SelectedIndex = (int)_settings.GetSetting(DisplayUnitKey, DisplayUnit.Words).Value;
                // This is the first load of the selected projects into the new control.
                UpdateDetails();
            }
            return _control;
        }

        /// <summary>
        /// Reassigns the current selection to the control after the base refresh. It uses _control
        /// and _service, which exist only after GetControl.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            UpdateDetails();
        }

        private void UpdateDetails()
        {
            _control.Projects = _service.SelectedProjects;
        }

        /// <summary>
        /// The work is left to the base class's RefreshLazily instead of updating the control at
        /// once.
        /// </summary>
        private void _service_SelectedProjectsChanged(object sender, EventArgs e)
        {
            RefreshLazily();
        }

        /// <summary>
        /// The indices are written only once the control exists, because the combos are created
        /// with it. They go into the group kept from OnInit, not into the settings argument, and
        /// are cast back to the enums read in GetControl.
        /// </summary>
        public override void SaveState(ISettingsGroup settings)
        {
            base.SaveState(settings);
            if (_control != null)
            {
                _settings.GetSetting<DisplayUnit>(DisplayUnitKey).Value = (DisplayUnit)_displayUnitCombo.SelectedIndex;
                _settings.GetSetting<DisplayFormat>(DiskplayFormatKey).Value = (DisplayFormat)_displayFormatCombo.SelectedIndex;
            }
        }
    }
}
