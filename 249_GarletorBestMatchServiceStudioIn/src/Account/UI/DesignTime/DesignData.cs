/*
 * Supplies a ready-made account selection view model with sample values, so the view can be
 * rendered in the designer without any services.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.DesignTime
{
  [ExcludeFromCodeCoverage]
  public static class DesignData
  {
    public static LoginAccountViewModel AccountSelectionViewModel => GetAccountSelectionViewModel();

    private static LoginAccountViewModel GetAccountSelectionViewModel()
    {
      // Every service argument is null or default. The initializer sets only the values the view
      // binds to, with the display mode fixed to account selection.
      var viewModel = new LoginAccountViewModel(null, default(AccountsLoginCommandAggregator), null, null, null, null, null, null)
      {
        IsDataRetrievalInProgress = false,
        Username = "fake_user@designtime.example",
        LoggedAccount = new CloudAccount { Name = "Design Time Account Name" },
        DisplayMode = Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay.AccountDisplayMode.AccountSelection
      };
      return viewModel;
    }
  }
}
