/*
 * Drives the tool bar classes over a real toolbars manager without a window. CreateBar wraps a
 * fresh toolbar's tool collection in a command bar, and Tools reads back the ids of the drawn
 * tools through each tool's Tag. The tests add items and change them. They then call
 * UpdateCommandBar or SaveState and check the tools, the lookups and the saved dock place that
 * result.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.UI;
using Infragistics.Win.UltraWinToolbars;
using Moq;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// A tool bar of the main window keeps its items in order and draws them as tools: hidden items
    /// and needless separators are left out, a separator starts a new group of tools, and items
    /// are found by id and path.
    /// </summary>
    public class CommandBarTests
    {
        private static (IgCommandBar Bar, UltraToolbar Toolbar) CreateBar()
        {
            var manager = new UltraToolbarsManager();
            var toolbar = new UltraToolbar("Standard");
            manager.Toolbars.Add(toolbar);
            return (new IgCommandBar(null, "standard", toolbar.Tools), toolbar);
        }

        /// <summary>
        /// Relies on each drawn tool carrying its command bar item in Tag; a tool without one would
        /// throw on the Id access.
        /// </summary>
        private static string[] Tools(UltraToolbar toolbar) =>
            toolbar.Tools.Cast<ToolBase>().Select(t => ((ICommandBarItem)t.Tag).Id).ToArray();

        [Fact]
        public void The_items_shown_are_drawn_in_order_with_a_separator_starting_each_group()
        {
            var (bar, toolbar) = CreateBar();
            var hidden = new IgCommandBarLabel("hidden") { Text = "Hidden" };
            bar.AddRange(new ICommandBarItem[]
            {
                new IgCommandBarSeparator("leading"),
                new IgCommandBarLabel("open") { Text = "Open" },
                new IgCommandBarSeparator("first"),
                hidden,
                new IgCommandBarSeparator("second"),
                new IgCommandBarLabel("save") { Text = "Save" },
                new IgCommandBarSeparator("trailing")
            });
            // Hidden only after being added, so visibility counts when the bar is drawn, not when
            // the item is added.
            hidden.Visible = false;

            bar.UpdateCommandBar(false);

            // The leading and trailing separators go, and with hidden left out the separators
            // first and second stand side by side, so no tool stands for either and save is marked
            // as the start of a group instead.
            Assert.Equal(new[] { "open", "save" }, Tools(toolbar));
            Assert.True(toolbar.Tools[1].InstanceProps.IsFirstInGroup);
            // Drawing clears the flag that asks for a redraw.
            Assert.False(bar.UpdateRequired);

            // Removing by id and drawing again rebuilds the tools from the items left.
            bar.Remove("save");
            bar.UpdateCommandBar(false);
            Assert.Equal(new[] { "open" }, Tools(toolbar));
        }

        [Fact]
        public void Items_are_found_by_id_and_a_path_through_menus_and_a_bad_path_is_refused()
        {
            var (bar, _) = CreateBar();
            var menu = new IgMenu(null, "file", "File", null, null);
            var recent = new IgCommandBarLabel("recent");
            bar.Add(menu);
            menu.Add(recent);

            Assert.Same(menu, bar["file"]);
            Assert.Same(recent, bar.FindByPath("file/recent"));
            Assert.Same(bar, menu.Parent);
            // A path whose first id matches nothing gives null, while an empty segment between two
            // slashes is an error.
            Assert.Null(bar.FindByPath("edit/recent"));
            Assert.Throws<ArgumentException>(() => bar.FindByPath("file//recent"));
            // recent already sits in the menu, so adding it to the bar as well is refused.
            Assert.Throws<ArgumentException>(() => bar.Add(recent));
        }

        [Fact]
        public void A_tool_bar_never_shown_keeps_its_saved_place_and_can_be_removed()
        {
            // The group name matches the id the tool bar is added with below, and row 2 at the
            // bottom is stored before the manager exists.
            var settings = UiPlatform.UserSettings.UserSettings.GetSettingsGroup<ToolBarSettingsGroup>("review");
            settings.DockedRow.Value = 2;
            settings.DockedPosition.Value = ToolBarDockedPosition.Bottom;
            var window = Mock.Of<IStudioWindow>(w => w.UserSettingsService == UiPlatform.UserSettings);
            var manager = new IgToolBarManager(window, new UltraToolbarsManager());
            var toolBar = manager.AddToolBar("review", "Review", null);
            IToolBar removed = null;
            manager.ToolBarRemoved += (s, e) => removed = e.ToolBar;

            // Hidden before any state is saved, and the assertions below expect SaveState to leave
            // the stored row and dock side as they were rather than writing those of a bar never
            // shown.
            toolBar.Visible = false;
            manager.SaveState();
            manager.Remove(toolBar);

            Assert.Equal(2, settings.DockedRow.Value);
            Assert.Equal(ToolBarDockedPosition.Bottom, settings.DockedPosition.Value);
            Assert.Same(toolBar, removed);
        }
    }
}
