/*
 * A modal dialog for editing a comment's text and choosing one of three severity levels; the
 * three-argument Setup loads existing values, and after OK the caller reads Comment and
 * SelectedItem.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Editor.Util;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// Interaction logic for EditCommentDlgWPF.xaml
    /// </summary>
    public partial class EditCommentDlgWPF : Window
    {
        public EditCommentDlgWPF()
        {
            InitializeComponent();
            // Init runs in the constructor, so the severity list exists before either Setup
            // overload can look an id up in it.
            Init();
        }

        public string WindowTitle { get; set; } = StringResources.CommentEditWindow;

        public ImageSource WindowIcon { get; } = ImageResources.note_edit.ToImageSource();

        public List<SeverityLevel> SeverityLevelItems { get; private set; }

        public SeverityLevel SelectedItem { get; set; }

        public string Comment { get; set; }


        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes a window opened with ShowDialog and makes that
            // call return true.
            DialogResult = true;
        }

        public void Setup(IAdaptFontService adaptFontService)
        {
            adaptFontService.AdaptFontSize(this, false);
        }
        public void Setup(string comment, int severity, IAdaptFontService adaptFontService)
        {
            Setup(adaptFontService);
            Comment = comment;
            // An id matching none of the three levels leaves SelectedItem null rather than the
            // Info default.
            SelectedItem = SeverityLevelItems.Where(item => item.Id == severity).FirstOrDefault();
            // These properties raise no change notifications, so DataContext is cleared and
            // reassigned to make the bindings re-read them; assigning the same object again would
            // not refresh them.
            DataContext = null;
            DataContext = this;
        }

        void Init()
        {
            Icon = WindowIcon;

            SeverityLevelItems = new List<SeverityLevel>()
            {
                new SeverityLevel()
                {
                    Id = (int)SeverityEnum.Info,
                    Name = StringResources.CommentSeverityInfo,
                    Image = ImageResources.note_information
                },
                new SeverityLevel()
                {
                    Id = (int)SeverityEnum.Warn,
                    Name = StringResources.CommentSeverityWarning,
                    Image = ImageResources.note_warning
                },
                new SeverityLevel()
                {
                    Id = (int)SeverityEnum.Error,
                    Name = StringResources.CommentSeverityError,
                    Image = ImageResources.note_delete
                },
            };
            // Info is preselected when only the one-argument Setup is used.
            SelectedItem = SeverityLevelItems.FirstOrDefault();
            DataContext = this;
        }

        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            GlobalServices.HelpService.ShowContextHelp("Edit_Comment");
        }
    }
}
