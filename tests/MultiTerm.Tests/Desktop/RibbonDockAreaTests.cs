using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The terminology program's ribbon as its main window sets it up (the Infragistics stand-in's dock area at the
    /// top), with a box of the Home tab as the program's combo box adapter makes it: captioned and with a text.
    /// </summary>
    public class RibbonDockAreaTests
    {
        [Fact]
        public void An_idle_pass_changes_no_box_when_no_tool_changed()
        {
            var manager = new UltraToolbarsManager();
            manager.Ribbon.Visible = true;
            var tab = new RibbonTab("Home");
            manager.Ribbon.Tabs.Add(tab);
            var group = new RibbonGroup("Zoom");
            tab.Groups.Add(group);
            var zoom = new ComboBoxTool("Zoom") { Text = "100" };
            zoom.SharedProps.Caption = "Zoom";
            manager.Tools.Add(zoom);
            group.Tools.AddTool("Zoom");

            using (var form = new Form())
            {
                form.Controls.Add(new UltraToolbarsDockArea(DockedPosition.Top, manager, form));
                form.Show();
                Application.RaiseIdle(EventArgs.Empty);
                ToolStripComboBox box = form.Controls[0].Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripComboBox>()).Single();
                int changes = 0;
                box.TextChanged += (sender, e) => changes++;

                Application.RaiseIdle(EventArgs.Empty);

                Assert.Equal("100", box.Text);
                Assert.Equal(0, changes);
            }
        }

        [Fact]
        public void An_idle_pass_on_another_thread_changes_no_strip()
        {
            var manager = new UltraToolbarsManager();
            manager.Ribbon.Visible = true;
            manager.Ribbon.Tabs.Add(new RibbonTab("Home"));

            using (var form = new Form())
            {
                var area = new UltraToolbarsDockArea(DockedPosition.Top, manager, form);
                form.Controls.Add(area);
                form.Show();
                var thread = new Thread(() => Application.RaiseIdle(EventArgs.Empty));
                thread.Start();
                thread.Join();

                Assert.Empty(area.Controls);
            }
        }
    }
}
