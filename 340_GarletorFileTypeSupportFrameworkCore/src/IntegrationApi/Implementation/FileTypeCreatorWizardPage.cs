using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation
{
    /// <summary>
    /// A page of the new file type wizard: its id, title, description, help topic and the control shown.
    /// </summary>
    public class FileTypeCreatorWizardPage
    {
        public FileTypeCreatorWizardPage(string id, string name, string description, string helpTopic, Control control)
        {
            Id = id;
            Name = name;
            Description = description;
            HelpTopic = helpTopic;
            Control = control;
        }

        public string Id { get; }

        public string Name { get; }

        public string Description { get; }

        public string HelpTopic { get; }

        public Control Control { get; }
    }
}
