/*
 * Holds location settings: a read-only default location, plus a settable initial location and
 * flags for storing the parent folder and for file selection.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    internal interface ILocationSettingsRetriever
    {
        string DefaultLocation { get; }
        
        string InitialLocation { get; set; }
        
        bool StoreParentFolder { get; set; }
        
        bool IsFileSelection { get; set; }
    }
}
