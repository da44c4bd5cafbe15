using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.WinUI.Detection
{
    /// <summary>
    /// The detection page of a file type that needs no detection rules: it says that files of the type are
    /// recognised from their content alone.
    /// </summary>
    public class AutoFileTypeDetectionControl : UserControl
    {
        private readonly Label _descriptionLabel = new Label
        {
            Name = "descriptionLabel",
            Dock = DockStyle.Top,
            AutoSize = false,
            Height = 60,
            Text = "Files of this type are detected automatically: every well-formed document is taken, so no detection rules are needed."
        };

        public AutoFileTypeDetectionControl()
        {
            Controls.Add(_descriptionLabel);
        }
    }
}
