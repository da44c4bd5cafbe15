/*
 * Code-behind for the manager feedback panel: it loads its XAML and implements disposal for its
 * platform control interface, holding nothing to release.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace MideLix.ProjectManagement.UI.View.ExplorerBar
{
    /// <summary>
    /// Interaction logic for ManagerFeedbackView.xaml
    /// </summary>
    public partial class ManagerFeedbackView : UserControl, IInternalUIControl
    {
        #region Constructors

        public ManagerFeedbackView()
        {
            InitializeComponent();
        }

        #endregion
        #region IDispose


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Override point for derived controls; this class itself has nothing to free.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
          
        }

        #endregion
    }
}
