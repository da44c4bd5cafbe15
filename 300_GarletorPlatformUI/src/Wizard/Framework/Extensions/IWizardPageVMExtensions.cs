using System.Threading.Tasks;

namespace Garletor.Platform.UI.Wizard.Framework.Extensions
{
  internal static class IWizardPageVmExtensions
  {
    /// <summary>
    /// Submits the view model with data validation (sync and async)
    /// </summary>
    public static async Task<bool> SubmitFullAsync(this IWizardPageVM vm)
    {
      // The synchronous check runs first, and a failure skips the asynchronous one.
      if (!vm.Submit())
        return false;

      if (!await vm.SubmitAsync())
        return false;

      return true;
    }
  }
}
