/*
 * Fetches folders for a list of permission strings and returns two results in one Tuple: Item1 is
 * an ObservableCollection of Location, Item2 the FoldersResponse that the configuration, pricing,
 * workflow and translation engine providers take as a parameter.
 */
using System;
using Garletor.ApiClientSdk.Folders;
using Garletor.ApiClientSdk.Folders.Client;
using Garletor.ApiClientSdk.Folders.Models;
using System.Collections.Generic;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.ObjectModel;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.PublicSdkExtensions;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IFolderProvider
    {
        Task<Tuple<ObservableCollection<Location>, FoldersResponse>> GetFolders(List<string> permissions);
    }
}
