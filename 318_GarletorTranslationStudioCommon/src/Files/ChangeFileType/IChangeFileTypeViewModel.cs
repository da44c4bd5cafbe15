/*
 * View model contract for the change file type dialog. It has a checked flag and a label for each
 * of the translatable, reference and localizable roles, the resulting SelectedFileRole, OK and
 * help commands, and a title and info text.
 */
using System.Windows.Input;

using Garletor.ProjectApi;


namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
    public interface IChangeFileTypeViewModel
    {
        bool CanFinish { get; }

        ICommand HelpCommand { get; }

        string HelpId { get; }

        string InfoText { get; }

        /// <summary>
        /// Kept separate from IsLocalizableChecked, so the localizable option can be unavailable
        /// while the other two stay.
        /// </summary>
        bool IsLocalizableAvailable { get; }

        bool IsLocalizableChecked { get; set; }

        bool IsReferenceChecked { get; set; }

        bool IsTranslatableChecked { get; set; }

        string LocalizableText { get; }

        ICommand OkCommand { get; }

        string ReferenceText { get; }

        FileRole SelectedFileRole { get; }

        string Title { get; }

        string TranslatableText { get; }

        void SetWindow(System.Windows.Window window);

    }
}
