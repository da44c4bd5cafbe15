/*
 * Pairs a file explorer view model with a retrofit options view model.
 */
namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IRetrofitViewModel
    {
        IFileExplorerViewModel FileExplorerViewModel { get; set; }
        IRetrofitGroupOptionsViewModel RetrofitGroupOptionsViewModel { get; set; }
    }
}
