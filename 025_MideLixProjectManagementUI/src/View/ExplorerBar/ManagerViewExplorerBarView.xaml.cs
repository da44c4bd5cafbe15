/*
 * Code-behind for the manager view's explorer bar. The constructor loads the XAML, and Dispose
 * calls the empty virtual Dispose(true), then suppresses finalization.
 */
using Garletor.Desktop.Platform;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.ExplorerBar
{
    /// <summary>
    /// Interaction logic for ManagerViewExplorerBarView.xaml
    /// </summary>
    public partial class ManagerViewExplorerBarView : UserControl, IInternalUIControl
    {
        #region Constructors

        public ManagerViewExplorerBarView()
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
        /// Derived controls can override this to release their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
