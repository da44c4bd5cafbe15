/*
 * Asks the Studio BFF service for the account settings and decides from them whether a task may be
 * reverted.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Helpers
{
    public class TranslatableHandlerHelper : ITranslatableHandlerHelper
    {
        private readonly IStudioBFFService _studioBFFService;

        public TranslatableHandlerHelper(IStudioBFFService studioBFFService)
        {
            _studioBFFService = studioBFFService;
        }

        public async Task<bool> GetAllowTaskRevert()
        {
            // ConfigureAwait(false) lets the rest of the method run without returning to the
            // caller's synchronization context.
            var accountResult = await _studioBFFService.GetAccountSettingsAsync().ConfigureAwait(false);

            // Missing StudioSettings counts as allowed, so revert is refused only when settings
            // exist and AllowTaskRevert is false.
            return accountResult.StudioSettings == null || accountResult.StudioSettings.AllowTaskRevert;
        }
    }
}
