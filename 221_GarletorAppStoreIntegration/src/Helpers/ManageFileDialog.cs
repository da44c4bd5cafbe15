using System.IO;
using System.Windows.Forms;
using Garletor.AppStoreIntegration.Helpers.Interface;

namespace Garletor.AppStoreIntegration.Helpers
{
    /// <summary>
    /// Reads and writes the private repositories' JSON file through the open and save dialogs the
    /// container gives; a cancelled dialog reads nothing and writes nothing.
    /// </summary>
    public class ManageFileDialog : IManageFileDialog
    {
        private const string JsonFilter = "JSON files (*.json)|*.json";

        private readonly OpenFileDialog _openFileDialog;
        private readonly SaveFileDialog _saveFileDialog;

        public ManageFileDialog(OpenFileDialog openFileDialog, SaveFileDialog saveFileDialog)
        {
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;
        }

        public string ReadFile()
        {
            _openFileDialog.Filter = JsonFilter;
            return _openFileDialog.ShowDialog() == DialogResult.OK
                ? File.ReadAllText(_openFileDialog.FileName)
                : null;
        }

        public void SaveFile(string serializedObject)
        {
            _saveFileDialog.Filter = JsonFilter;
            if (_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllText(_saveFileDialog.FileName, serializedObject);
            }
        }
    }
}
