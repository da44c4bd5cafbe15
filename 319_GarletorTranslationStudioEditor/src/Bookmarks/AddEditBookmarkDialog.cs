/*
 * Shows a dialog for writing a bookmark's notes. SetData must be called before the dialog is
 * shown: it fills the title, icon and notes box from the model. Pressing OK writes the edited text
 * back into that same model object, so the caller reads the result from the object it passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class AddEditBookmarkDialog : DisplayForm, IWindow<BookmarkDialogData>
    {
        private BookmarkDialogData _model;

        public AddEditBookmarkDialog()
        {
            InitializeComponent();
        }

        public void SetData(BookmarkDialogData model)
        {
            _model = model;
            Text = model.Title;
            Icon = model.Icon;
            _notesTextBox.Text = model.Notes;
        }

        private void ClickOkButton(object sender, EventArgs e)
        {
            _model.Notes = _notesTextBox.Text;
        }
    }

    public class BookmarkDialogData
    {
        public string Title { get; set; }
        public Icon Icon { get; set; }
        public string Notes { get; set; }
    }
}
