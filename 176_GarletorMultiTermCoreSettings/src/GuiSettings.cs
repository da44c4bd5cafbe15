using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Core.Settings
{
    /// <summary>
    /// Where the user last left a window or a file dialog, kept in the user settings under the caller's id: a form's
    /// place, size and state, and a dialog's folder.
    /// </summary>
    public static class GuiSettings
    {
        private const string KeyName = "Gui";
        private const string FolderValue = "Folder";
        private const string BoundsValue = "Bounds";
        private const string StateValue = "WindowState";

        /// <summary>
        /// Opens the dialog in the folder last chosen under the id, when that folder is still there.
        /// </summary>
        public static void LoadFileDialog(FileDialog dialog, string id)
        {
            string folder = Settings().GetSetting(Key(id), FolderValue, string.Empty);
            if (folder.Length > 0 && Directory.Exists(folder))
            {
                dialog.InitialDirectory = folder;
            }
        }

        /// <summary>
        /// Keeps the folder of the file chosen in the dialog under the id.
        /// </summary>
        public static void SaveFileDialog(FileDialog dialog, string id)
        {
            string folder = string.IsNullOrEmpty(dialog.FileName) ? null : Path.GetDirectoryName(dialog.FileName);
            if (!string.IsNullOrEmpty(folder))
            {
                Settings().PutSetting(Key(id), FolderValue, folder);
            }
        }

        /// <summary>
        /// Puts the form where it was left under the id, when that place is on a screen of this machine.
        /// </summary>
        public static void LoadForm(Form form, string id)
        {
            ISettingsIO settings = Settings();
            string bounds = settings.GetSetting(Key(id), BoundsValue, string.Empty);
            string[] parts = bounds.Split(',');
            int left, top, width, height;
            if (parts.Length == 4
                && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out left)
                && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out top)
                && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                && int.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out height))
            {
                var rectangle = new Rectangle(left, top, width, height);
                if (Screen.AllScreens.Length > 0 && IsOnScreen(rectangle))
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = rectangle;
                }
            }

            if (settings.GetSetting(Key(id), StateValue, string.Empty) == FormWindowState.Maximized.ToString())
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Keeps the form's place, size and whether it is maximised under the id; the place of a maximised or
        /// minimised form is the one it is restored to.
        /// </summary>
        public static void SaveForm(Form form, string id)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            ISettingsIO settings = Settings();
            settings.PutSetting(Key(id), BoundsValue, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
                bounds.Left, bounds.Top, bounds.Width, bounds.Height));
            settings.PutSetting(Key(id), StateValue, form.WindowState == FormWindowState.Maximized
                ? FormWindowState.Maximized.ToString()
                : FormWindowState.Normal.ToString());
        }

        /// <summary>
        /// XML kept as the text of a setting: its markup escaped.
        /// </summary>
        public static string EscapeXml(string xml)
        {
            return SecurityElement.Escape(xml);
        }

        /// <summary>
        /// The XML that EscapeXml escaped.
        /// </summary>
        public static string RestoreEscapedXml(string escaped)
        {
            using (var reader = new XmlTextReader(new StringReader("<doc>" + escaped + "</doc>")))
            {
                reader.ReadStartElement();
                return reader.ReadString();
            }
        }

        /// <summary>
        /// Reads the setting into the value when the group has it; otherwise the value keeps the caller's default.
        /// </summary>
        public static void SafeGet(ISettingsGroup group, string name, ref string value)
        {
            string stored;
            if (group.GetSetting(name, out stored))
            {
                value = stored;
            }
        }

        private static bool IsOnScreen(Rectangle rectangle)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rectangle))
                {
                    return true;
                }
            }
            return false;
        }

        private static ISettingsIO Settings()
        {
            return new SettingsIO(SettingScope.CurrentUser);
        }

        /// <summary>
        /// The id as the name of a settings element.
        /// </summary>
        private static string Key(string id)
        {
            return KeyName + "\\" + XmlConvert.EncodeLocalName(id);
        }
    }
}
