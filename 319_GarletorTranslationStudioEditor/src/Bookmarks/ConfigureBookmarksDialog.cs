/*
 * Edits the jump-to-latest-segment setting of the repository's config: the checkbox is filled from
 * the config on load, and the value is written back only when OK is clicked, so Cancel or closing
 * the window leaves the config unchanged.
 */
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    public partial class ConfigureBookmarksDialog : Form
    {
        private readonly IBookmarkRepository _bookmarkRepository;

        public ConfigureBookmarksDialog(IBookmarkRepository bookmarkRepository)
        {
            InitializeComponent();
            _bookmarkRepository = bookmarkRepository;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _jumpToLatestSegmentWhenOpeningDocumentCheckBox.Checked = _bookmarkRepository.Config.JumpToLatestSegmentWhenOpeningDocument;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            _bookmarkRepository.Config.JumpToLatestSegmentWhenOpeningDocument = _jumpToLatestSegmentWhenOpeningDocumentCheckBox.Checked;
        }
    }
}
