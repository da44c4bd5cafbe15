/*
 * Wraps the WinForms open and save dialogs behind IFileDialog, returning the chosen path.
 */
using System.Windows.Forms;

namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
    public class FileDialog : IFileDialog
    {
        public string OpenFile(string title, string filter)
        {
            var d = new OpenFileDialog { Title = title, Filter = filter };

            // Any result other than OK, such as Cancel, yields an empty string rather than null.
            if (d.ShowDialog() != DialogResult.OK)
                return string.Empty;

            return d.FileName;
        }

        public string SaveFile(string title, string filter)
        {
            var d = new SaveFileDialog { Title = title, Filter = filter };

            if (d.ShowDialog() != DialogResult.OK)
                return string.Empty;

            return d.FileName;
        }
    }
}
