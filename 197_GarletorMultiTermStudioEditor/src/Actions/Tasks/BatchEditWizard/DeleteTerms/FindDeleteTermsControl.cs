/*
 * Designer-built form for finding terms: search text, a search-in field tree and match options.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.DeleteTerms
{
    public partial class FindDeleteTermsControl : UserControl
    {
        public FindDeleteTermsControl()
        {
            InitializeComponent();
        }
    }
}
