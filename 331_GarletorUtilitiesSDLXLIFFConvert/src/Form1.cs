using System.Windows.Forms;

namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI
{
    /// <summary>
    /// The program's main window, with the conversion's settings.
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            this.Text = "Bilingual File Convertor";
            var settings = new UpdateSegmentUI(new GeneratorSettings()) { Dock = DockStyle.Fill };
            this.ClientSize = settings.Size;
            this.Controls.Add(settings);
        }
    }
}
