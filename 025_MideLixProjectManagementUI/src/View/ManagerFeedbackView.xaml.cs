/*
 * A XAML user control for manager feedback, with a dispose pattern whose overridable hook does
 * nothing.
 */
using Garletor.Desktop.Platform;
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View
{
    public partial class ManagerFeedbackView : UserControl, IInternalUIControl
    {
        public ManagerFeedbackView()
        {
            InitializeComponent();
        }


        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
