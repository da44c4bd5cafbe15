/*
 * Recolors WinForms and Infragistics controls from the WPF system colors so that open forms follow
 * the selected theme. ApplyTheme stores the theme type, then, for each open form, refreshes the
 * four cached colors and walks the form's control tree. ApplyThemeRecursive sends each control to
 * Infragistics-specific, ToolStrip or plain BackColor/ForeColor handling, then recurses into its
 * children. While walking, it hooks ControlAdded on every control it visits, so controls added
 * later are themed by Root_ControlAdded with freshly read colors. Controls announced through the
 * event aggregator are themed only while the current type is HighContrast, and they use the colors
 * cached by the last refresh.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Color = System.Drawing.Color;

namespace Garletor.Desktop.Platform.Themes
{
    internal class WinFormThemeAdaptor : IThemeAdaptor
    {
        /// <summary>
        /// These colors are cached from WPF SystemColors by UpdateColors. Every theming path reads
        /// them rather than querying system colors, so they hold whatever the last refresh
        /// produced.
        /// </summary>
        private Color _backgroundColor;
        private Color _foregroundColor;
        private Color _highlightColor;
        private Color _highlightForgroundColor;
        /// <summary>
        /// Holds the last type passed to ApplyTheme, and the enum's default value until then. It
        /// decides whether aggregator events are themed, and it is passed on to
        /// ICustomThemableControl.
        /// </summary>
        private ThemeType _currentThemeType;

        /// <summary>
        /// Subscribes so that each WinFormControlThemeEvent published through the aggregator
        /// reaches OnNewControlAdded.
        /// </summary>
        public WinFormThemeAdaptor(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<WinFormControlThemeEvent>().Subscribe(OnNewControlAdded);
        }

        /// <summary>
        /// The type is stored before any recoloring so that custom-themable controls receive the
        /// new value. Colors are applied for any theme type, not only HighContrast. With no open
        /// forms, UpdateColors never runs and the cached colors stay unchanged.
        /// </summary>
        public void ApplyTheme(ThemeType newThemeType)
        {
            _currentThemeType = newThemeType;
            Application.OpenForms.OfType<Form>().ToList().ForEach(form =>
            {
                UpdateColors();
                ApplyThemeRecursive(form);
            });
        }

        /// <summary>
        /// Unlike Root_ControlAdded, this path does not refresh colors, so it uses the values from
        /// the last UpdateColors call. In any other theme type, the control is left untouched.
        /// </summary>
        private void OnNewControlAdded(WinFormControlThemeEvent ev)
        {
            if (_currentThemeType == ThemeType.HighContrast)
            {
                ApplyThemeRecursive(ev.WinFormControl);
            }
        }

        /// <summary>
        /// Converts the four WPF system colors into GDI+ colors. It is called before each tree walk
        /// so that a change in the system palette is picked up.
        /// </summary>
        private void UpdateColors()
        {
            _backgroundColor = FromWindowsColor(System.Windows.SystemColors.ControlColor);
            _foregroundColor = FromWindowsColor(System.Windows.SystemColors.ControlTextColor);
            _highlightColor = FromWindowsColor(System.Windows.SystemColors.HighlightColor);
            _highlightForgroundColor = FromWindowsColor(System.Windows.SystemColors.HighlightTextColor);
        }

        /// <summary>
        /// Copies the alpha, red, green and blue channels one to one; for example, A=255, R=0, G=0,
        /// B=0 gives opaque black.
        /// </summary>
        private Color FromWindowsColor(System.Windows.Media.Color sysColor)
        {
            return Color.FromArgb(sysColor.A, sysColor.R, sysColor.G, sysColor.B);
        }

        /// <summary>
        /// Infragistics controls and the two Infragistics container types get their own handling.
        /// Only the final branch sets BackColor directly, so the containers keep their background
        /// and change only ForeColor. Children are always visited afterward, whichever branch ran.
        /// </summary>
        private void ApplyThemeRecursive(Control control)
        {
            if (control is Infragistics.Win.UltraControlBase infragisticsControl)
            {
                ApplyInfragisticsTheme(infragisticsControl);
            }
            else if (control is Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ctrl)
            {
                ctrl.ForeColor = _foregroundColor;
            }
            else if (control is Infragistics.Win.Misc.UltraPanelClientArea ultraPanelClientArea)
            {
                ultraPanelClientArea.ForeColor = _foregroundColor;
            }
            else
            {
                control.BackColor = _backgroundColor;
                control.ForeColor = _foregroundColor;
                
                // ToolStrip and custom-themable controls first receive the plain colors above and
                // then their extra handling.
                if (control is ToolStrip toolStrip)
                    ApplyThemeToToolStrip(toolStrip);
                
                if (control is ICustomThemableControl customThemable)
                    customThemable.ApplyTheme(_currentThemeType);
            }
            
            // Removing the handler before adding it keeps exactly one handler per control, even
            // when ApplyTheme walks the same tree many times. Without the removal, each walk would
            // add another handler, and every later addition would be themed once per handler.
            control.ControlAdded -= Root_ControlAdded;
            control.ControlAdded += Root_ControlAdded;
            foreach (Control ctrl in control.Controls)
            {
                ApplyThemeRecursive(ctrl);
            }
        }

        /// <summary>
        /// Switches to professional rendering and installs a renderer built from the foreground and
        /// highlight-foreground colors, then recolors each item. Drop-down items of split and
        /// drop-down buttons are recolored one level deep; items nested further in their submenus
        /// are not visited here.
        /// </summary>
        private void ApplyThemeToToolStrip(ToolStrip toolStrip)
        {
            toolStrip.RenderMode = ToolStripRenderMode.Professional;
            toolStrip.Renderer = new CustomToolStripRenderer(_foregroundColor, _highlightForgroundColor);
            foreach (var item in toolStrip.Items)
            {
                if (item is ToolStripItem tool)
                {
                    tool.BackColor = _backgroundColor;
                    tool.ForeColor = _foregroundColor;
                    if (tool is ToolStripSplitButton tsButton)
                    {
                        foreach (ToolStripItem splitButtonItem in tsButton.DropDownItems)
                        {
                            splitButtonItem.BackColor = _backgroundColor;
                            splitButtonItem.ForeColor = _foregroundColor;
                        }
                    }
                    else if (tool is ToolStripDropDownButton tdButton)
                    {
                        foreach (ToolStripItem dropDownItem in tdButton.DropDownItems)
                        {
                            dropDownItem.BackColor = _backgroundColor;
                            dropDownItem.ForeColor = _foregroundColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OS themes and app styling are turned off first so that they do not replace the explicit
        /// appearance colors set below. Each case gives normal parts the background/foreground pair
        /// and selected, active or hot-tracked parts the highlight pair. Unmatched types fall back
        /// to plain BackColor and ForeColor.
        /// </summary>
        private void ApplyInfragisticsTheme(Infragistics.Win.UltraControlBase control)
        {
            control.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            control.UseAppStyling = false;
            // Check for specific controls handled below with more than just a Colour property
            switch (control)
            {
                case Infragistics.Win.Misc.UltraPanel ultraPanel:
                    ultraPanel.Appearance.BackColor = _backgroundColor;
                    ultraPanel.Appearance.ForeColor = _foregroundColor;

                    // The client area goes back through ApplyThemeRecursive, which matches
                    // UltraPanelClientArea, sets only its ForeColor, and then themes the controls
                    // inside it.
                    ApplyThemeRecursive(ultraPanel.ClientArea);
                    break;
                case Infragistics.Win.Misc.UltraButton ultraButton:
                    ultraButton.Appearance.BackColor = _backgroundColor;
                    ultraButton.Appearance.ForeColor = _foregroundColor;
                    break;
                case Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid:
                    ultraGrid.DisplayLayout.Appearance.BackColor = _backgroundColor;
                    ultraGrid.DisplayLayout.Appearance.ForeColor = _foregroundColor;

                    ultraGrid.DisplayLayout.Override.HeaderAppearance.BackColor = _backgroundColor;
                    ultraGrid.DisplayLayout.Override.HeaderAppearance.ForeColor = _foregroundColor;

                    ultraGrid.DisplayLayout.Override.RowAppearance.BackColor = _backgroundColor;
                    ultraGrid.DisplayLayout.Override.RowAppearance.ForeColor = _foregroundColor;

                    ultraGrid.DisplayLayout.Override.SelectedRowAppearance.BackColor = _highlightColor;
                    ultraGrid.DisplayLayout.Override.SelectedRowAppearance.ForeColor = _highlightForgroundColor;
                    break;
                case Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar:
                    ApplyInfragisticColors(ultraExplorerBar.Appearance, _backgroundColor, _foregroundColor);
                    foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group in
                             ultraExplorerBar.Groups)
                    {
                        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroupSettings settings = group.Settings;
                        ApplyInfragisticColors(settings.AppearancesSmall.ActiveHeaderAppearance, _highlightColor, _highlightForgroundColor);
                        ApplyInfragisticColors(settings.AppearancesSmall.HeaderAppearance, _backgroundColor, _foregroundColor);

                        // A group may have no container; only existing containers are walked, and
                        // the walk also hooks their ControlAdded.
                        if (group.Container != null)
                            ApplyThemeRecursive(group.Container);
                    }

                    break;
                case Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraWinToolbars:
                    var ribbon = ultraWinToolbars.ToolbarsManager.Ribbon;

                    ApplyInfragisticColors(ribbon.GroupSettings.Appearance, _backgroundColor, _foregroundColor);
                    ApplyInfragisticColors(ribbon.GroupSettings.CaptionAppearance, _backgroundColor, _foregroundColor);
                    ApplyInfragisticColors(ribbon.GroupSettings.ToolAppearance, _backgroundColor, _foregroundColor);

                    ApplyInfragisticColors(ribbon.TabSettings.Appearance, _backgroundColor, _foregroundColor);
                    ApplyInfragisticColors(ribbon.TabSettings.SelectedAppearance, _highlightColor, _highlightForgroundColor);

                    foreach (Infragistics.Win.UltraWinToolbars.RibbonTab tab in ribbon.Tabs)
                    {
                        ApplyInfragisticColors(tab.Settings.Appearance, _backgroundColor, _foregroundColor);
                        ApplyInfragisticColors(tab.Settings.SelectedAppearance, _highlightColor, _highlightForgroundColor);
                    }

                    // Application menu styling, including the draw filter installed on the whole
                    // toolbars manager, is applied only when the ribbon has an application menu.
                    // The footer toolbar is optional as well.
                    if (ribbon.ApplicationMenu != null)
                    {
                        var applicationMenu = ribbon.ApplicationMenu;
                        var toolbarsManager = ultraWinToolbars.ToolbarsManager;

                        ApplyInfragisticColors(toolbarsManager.Appearance, _backgroundColor, _foregroundColor);
                        toolbarsManager.DrawFilter = new ApplicationMenuDrawFilter(_backgroundColor, _foregroundColor, _highlightColor, _highlightForgroundColor);

                        ApplyInfragisticColors(applicationMenu.ToolAreaLeft.Settings.Appearance, _backgroundColor, _foregroundColor);
                        ApplyInfragisticColors(applicationMenu.ToolAreaRight.Settings.Appearance, _backgroundColor, _foregroundColor);

                        ApplyApplicationMenuTools(applicationMenu.ToolAreaLeft.Tools);
                        ApplyApplicationMenuTools(applicationMenu.ToolAreaRight.Tools);

                        if (applicationMenu.FooterToolbar is not null)
                        {
                            ApplyInfragisticColors(applicationMenu.FooterToolbar.Settings.Appearance, _backgroundColor, _foregroundColor);
                            ApplyApplicationMenuTools(applicationMenu.FooterToolbar.Tools);
                        }
                    }

                    // Every tool in the manager, not just those in the application menu, gets the
                    // highlight pair for hot-tracking on a ribbon group.
                    using (Infragistics.Win.UltraWinToolbars.ToolEnumerator enumerator = ribbon.ToolbarsManager.Tools.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var ribbonGroupTool = enumerator.Current;
                            var ribbonGroupProps = ribbonGroupTool.SharedProps;
                            ApplyInfragisticColors(ribbonGroupProps.AppearancesSmall.HotTrackAppearanceOnRibbonGroup, _highlightColor, _highlightForgroundColor);
                        }
                    }

                    break;
                case Infragistics.Win.UltraWinTree.UltraTree ultraTreeView:
                    ultraTreeView.Appearance.BackColor = _backgroundColor;
                    ultraTreeView.Appearance.ForeColor = _foregroundColor;

                    ultraTreeView.Override.NodeAppearance.BackColor = _backgroundColor;
                    ultraTreeView.Override.NodeAppearance.ForeColor = _foregroundColor;

                    ultraTreeView.Override.SelectedNodeAppearance.BackColor = _highlightColor;
                    ultraTreeView.Override.SelectedNodeAppearance.ForeColor = _highlightForgroundColor;

                    ultraTreeView.Override.ActiveNodeAppearance.BackColor = _highlightColor;
                    ultraTreeView.Override.ActiveNodeAppearance.ForeColor = _highlightForgroundColor;
                    break;
                default:
                    control.BackColor = _backgroundColor;
                    control.ForeColor = _foregroundColor;
                    break;
            }
        }

        /// <summary>
        /// Clears any gradient so that BackColor is drawn as a flat fill, then sets both colors.
        /// </summary>
        private void ApplyInfragisticColors(Infragistics.Win.AppearanceBase appearance, Color backgroundColor, Color foregroundColor)
        {
            appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance.BackColor = backgroundColor;
            appearance.ForeColor = foregroundColor;
        }

        /// <summary>
        /// For each tool, the small and large appearances of both the shared and the instance
        /// properties get the normal pair for the resting state and the highlight pair for
        /// hot-tracking. Instance properties may be null and are then skipped.
        /// </summary>
        private void ApplyApplicationMenuTools(Infragistics.Win.UltraWinToolbars.ToolsCollectionBase tools)
        {
            using (Infragistics.Win.UltraWinToolbars.ToolEnumerator enumerator = tools.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var ribbonButtonTool = enumerator.Current;

                    var ribbonButtonToolShared = ribbonButtonTool.SharedProps;
                    ApplyInfragisticColors(ribbonButtonToolShared.AppearancesSmall.Appearance, _backgroundColor, _foregroundColor);
                    ApplyInfragisticColors(ribbonButtonToolShared.AppearancesSmall.HotTrackAppearance, _highlightColor, _highlightForgroundColor);
                    ApplyInfragisticColors(ribbonButtonToolShared.AppearancesLarge.Appearance, _backgroundColor, _foregroundColor);
                    ApplyInfragisticColors(ribbonButtonToolShared.AppearancesLarge.HotTrackAppearance, _highlightColor, _highlightForgroundColor);

                    var ribbonButtonToolInstance = ribbonButtonTool.InstanceProps;
                    if (ribbonButtonToolInstance is not null)
                    {
                        ApplyInfragisticColors(ribbonButtonToolInstance.AppearancesSmall.Appearance, _backgroundColor, _foregroundColor);
                        ApplyInfragisticColors(ribbonButtonToolInstance.AppearancesSmall.HotTrackAppearance, _highlightColor, _highlightForgroundColor);
                        ApplyInfragisticColors(ribbonButtonToolInstance.AppearancesLarge.Appearance, _backgroundColor, _foregroundColor);
                        ApplyInfragisticColors(ribbonButtonToolInstance.AppearancesLarge.HotTrackAppearance, _highlightColor, _highlightForgroundColor);
                    }
                }
            }
        }

        /// <summary>
        /// Fires for children added to any control visited by ApplyThemeRecursive. Colors are
        /// re-read before the new subtree is themed, and theming that subtree hooks ControlAdded on
        /// it in turn. This runs regardless of the current theme type.
        /// </summary>
        private void Root_ControlAdded(object sender, ControlEventArgs e)
        {
            if (sender is Control)
            {
                UpdateColors();
                ApplyThemeRecursive(e.Control);
            }
        }
    }
}
