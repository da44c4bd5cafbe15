using System.Windows.Forms;
using Garletor.Desktop.Platform.Interfaces.FileSelection;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// Lets the user pick several files at once in the open files dialog.
    /// </summary>
    public class MultiplePathsSelector : IMultiplePathSelector
    {
        /// <summary>
        /// The chosen files, or null when the dialog is cancelled.
        /// </summary>
        public string[] GetPaths(string title, string location, string filter)
        {
            using (var dialog = new OpenFileDialog { Title = title, InitialDirectory = location, Filter = filter, Multiselect = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : null;
            }
        }
    }
}
