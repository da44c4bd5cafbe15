/*
 * Declares a view model for a template management window. It exposes read-only display texts and a
 * help id, plus the template's name, description and location. It also offers a command for
 * opening a server template and SetWindow to attach the WPF window.
 */
using System.Windows;
using System.Windows.Input;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
    public interface IManageTemplatesWindowModel
    {
        string Title { get; }

        string TemplatesTitle { get; }

        string ImportText { get; }

        string EditText { get; }

        string RemoveText { get; }

        string DefaultText { get; }

        string HelpId { get; }

        string Name { get; }

        string Description { get; }

        string Location { get; }

        ICommand OpenServerTemplateCommand { get; }

        string ImportServerText { get; }

        void SetWindow(Window manageTemplatesWindow);
    }
}
