/*
 * Adapts a Windows Forms SaveFileDialog to the ISaveFileDialog abstraction. Each property reads or
 * writes the wrapped dialog directly, so values set before ShowDialog take effect when it opens.
 * The wrapper owns the dialog and releases it in Dispose. The class is internal, so code outside
 * the assembly obtains it through WinFormsSaveFileDialogFactory.
 */
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.Common.UI
{
    internal class WinFormsSaveFileDialog : ISaveFileDialog
    {
        /// <summary>
        /// Created in the constructor and released in Dispose.
        /// </summary>
        private readonly System.Windows.Forms.SaveFileDialog _dialog;

        public WinFormsSaveFileDialog()
        {
            _dialog = new System.Windows.Forms.SaveFileDialog();
        }

        public string Filter
        {
            get { return _dialog.Filter; }
            set { _dialog.Filter = value; }
        }

        public bool CheckFileExists
        {
            get { return _dialog.CheckFileExists; }
            set { _dialog.CheckFileExists = value; }
        }

        public bool AddExtension
        {
            get { return _dialog.AddExtension; }
            set { _dialog.AddExtension = value; }
        }

        public string DefaultExt
        {
            get { return _dialog.DefaultExt; }
            set { _dialog.DefaultExt = value; }
        }

        public bool OverwritePrompt
        {
            get { return _dialog.OverwritePrompt; }
            set { _dialog.OverwritePrompt = value; }
        }

        public bool SupportMultiDottedExtensions
        {
            get { return _dialog.SupportMultiDottedExtensions; }
            set { _dialog.SupportMultiDottedExtensions = value; }
        }

        public string FileName
        {
            get { return _dialog.FileName; }
            set { _dialog.FileName = value; }
        }

        public string Title
        {
            get { return _dialog.Title; }
            set { _dialog.Title = value; }
        }

        /// <summary>
        /// Returns the dialog's live collection, so additions made here appear in the dialog.
        /// </summary>
        public System.Windows.Forms.FileDialogCustomPlacesCollection CustomPlaces
        {
            get { return _dialog.CustomPlaces; }
        }

        /// <summary>
        /// As in Windows Forms, this index is 1-based and selects an entry from Filter.
        /// </summary>
        public int FilterIndex
        {
            get { return _dialog.FilterIndex; }
            set { _dialog.FilterIndex = value; }
        }

        /// <summary>
        /// Call before ShowDialog so the place is listed when the dialog opens.
        /// </summary>
        public void AddCustomPlaces(System.Windows.Forms.FileDialogCustomPlace fileDialogCustomPlace)
        {
            CustomPlaces.Add(fileDialogCustomPlace);
        }

        /// <summary>
        /// Blocks until the user closes the dialog. When the result is OK, FileName holds the
        /// chosen path.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog()
        {
            // Do not provide the owner window as we want to use this dialog even if
            // Studio top level window is not visible (e.g. setup wizard)
            return _dialog.ShowDialog();
        }

        public void Dispose()
        {
            _dialog.Dispose();
        }
    }
}
