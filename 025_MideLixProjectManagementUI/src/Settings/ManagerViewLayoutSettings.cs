/*
 * Stores the manager view's dock layout as an XML string setting and supplies a built-in layout.
 * That layout has a projects list pane docked left in a split pane 350 wide, and a document area
 * holding an empty project details tab group. The override maps only the layout setting id to that
 * built-in value.
 */
using Garletor.Core.Settings;

namespace MideLix.ProjectManagement.UI.Settings
{
    public class ManagerViewLayoutSettings : SettingsGroup
    {
        private const string Layout_Setting = "Layout";
        private const string Default_Layout =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
            "<xamDockManager version=\"23.2.20232.94\">\r\n" +
            "  <contentPanes>\r\n" +
            "    <contentPane name=\"ProjectsListContentPane\" location=\"DockedLeft\" />\r\n" +
            "  </contentPanes>\r\n" +
            "  <panes>\r\n" +
            "    <splitPane name=\"projectListSplitPane\" splitterOrientation=\"Vertical\" location=\"DockedLeft\" extent=\"350\">\r\n" +
            "      <contentPane name=\"ProjectsListContentPane\" />\r\n" +
            "    </splitPane>\r\n" +
            "  </panes>\r\n" +
            "  <documents splitterOrientation=\"Vertical\">\r\n" +
            "    <splitPane name=\"projectSplitPane\" splitterOrientation=\"Vertical\">\r\n" +
            "      <tabGroup name=\"ProjectDetailsTabPane\" selectedIndex=\"-1\" />\r\n" +
            "    </splitPane>\r\n" +
            "  </documents>\r\n" +
            "</xamDockManager>";

        public string Layout
        {
            // Falls back to an empty string; the built-in layout is reached through
            // GetLayoutDefaultValue instead.
            get => GetSetting(Layout_Setting, string.Empty);
            set => GetSetting<string>(Layout_Setting).Value = value;
        }

        public string GetLayoutDefaultValue()
        {
            return GetDefaultValue(Layout_Setting) as string;
        }

        protected override object GetDefaultValue(string settingId)
        {
            if (settingId == Layout_Setting)
            {
                return Default_Layout;
            }

            // Any other setting id has no default.
            return null;
        }
    }
}
