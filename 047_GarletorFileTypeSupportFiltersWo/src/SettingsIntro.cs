/*
 * Windows Forms user control whose constructor builds its resource-localized label group.
 */
namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI {
    using System.Windows.Forms;
    
    public partial class SettingsIntro : System.Windows.Forms.UserControl {
        public SettingsIntro() {
            this.InitializeComponent();
        }
    }
}
