/*
 * Wraps the Windows Forms open and save dialogs behind IFileDialog, so callers get the chosen path
 * as a plain string.
 */
using System.Windows.Forms;

namespace Garletor.Verification.QAChecker.SettingsUI.GenericFileDialog
{
    public class FileDialog : IFileDialog
    {
        public string OpenFile(string title, string filter)
        {
            OpenFileDialog fileDialog = new OpenFileDialog
            {
                Title = title,
                Filter = filter
            };

            // Any result other than OK, such as Cancel or closing the window, yields an empty
            // string, so callers test for that rather than for null.
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            return fileDialog.FileName;
        }

        public string SaveFile(string title, string filter)
        {
            SaveFileDialog fileDialog = new SaveFileDialog
            {
                Title = title,
                Filter = filter
            };

            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            return fileDialog.FileName;
        }
    }
}
