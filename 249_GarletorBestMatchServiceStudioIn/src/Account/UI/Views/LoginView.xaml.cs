/*
 * Code-behind for the login view: it builds its XAML content and, when disposed, disposes the
 * LoginAuth0View stored in its resources.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;
using Garletor.BestMatchServiceStudioIntegration.Common.Helpers;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Controls.Helpers;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    /// <summary>
    /// Interaction logic for LoginView.xaml
    /// </summary>
    public partial class LoginView : UserControl, IDisposable
    {
        public LoginView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            // The as cast yields null when the key holds another type, and the null-conditional
            // call then skips disposal.
            var model = Resources["Auth0View"] as LoginAuth0View;
            model?.Dispose();
        }
    }
}
