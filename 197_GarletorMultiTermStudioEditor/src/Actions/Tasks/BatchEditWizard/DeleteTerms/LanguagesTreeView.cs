/*
 * User control holding a checkbox tree view of languages; its selection handler does nothing.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.DeleteTerms
{
    public partial class LanguagesTreeView : UserControl
    {
        public LanguagesTreeView()
        {
            InitializeComponent();
        }

        private void _languagesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
    }
}
