/*
 * Asynchronously retrieves locations for a permission list, returning both the bindable location
 * collection and the raw folders response, which the configuration and pricing providers take as
 * input.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using System.Collections.Generic;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IFolderProvider
    {
        Task<Tuple<ObservableCollection<Location>, FoldersModelResponse>> GetFolders(List<string> permissions);
    }
}
