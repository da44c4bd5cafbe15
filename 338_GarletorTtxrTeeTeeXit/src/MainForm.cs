using System.Windows.Forms;

namespace Garletor.Ttxr.TeeTeeXit
{
    /// <summary>
    /// The program's main window.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            this.Text = "TeeTeeXit";
        }
    }
}
