/*
 * Pairs the file explorer and retrofit options view models into one view model for the retrofit
 * step. Both are passed in and can later be replaced through their setters.
 */
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit
{
    public class RetrofitViewModel : IRetrofitViewModel
    {
        public RetrofitViewModel(IFileExplorerViewModel fileExplorerViewModel, 
                                IRetrofitGroupOptionsViewModel retrofitGroupOptionsViewModel)
        {
            FileExplorerViewModel = fileExplorerViewModel;
            RetrofitGroupOptionsViewModel = retrofitGroupOptionsViewModel;
        }

        public IFileExplorerViewModel FileExplorerViewModel { get; set; }
        
        public IRetrofitGroupOptionsViewModel RetrofitGroupOptionsViewModel { get; set; }
    }
}
