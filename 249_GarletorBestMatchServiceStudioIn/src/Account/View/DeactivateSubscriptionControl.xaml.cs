/*
 * Code-behind for a user control whose visual content is loaded from its XAML by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.View;

public partial class DeactivateSubscriptionControl : UserControl
{
   
    public DeactivateSubscriptionControl()
    {
        InitializeComponent();
    }
}
