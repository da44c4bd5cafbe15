using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard
{
    public static class LCExtensionMethods
    {
        /// <summary>
        /// Returns "Root" for a folder without a parent, its name otherwise, and an empty string
        /// when there are no folders.
        /// </summary>
        public static string DetermineLocation(this FoldersModelResponse folders, string location)
        {
            if(folders != null && folders.Items != null && folders.ItemsCount != 0)
            {
                // The location must match an item id; an unmatched id leaves selectedFolder null,
                // and an empty string is returned for it.
                var selectedFolder = folders.Items.Where(f => f.Id.Equals(location)).FirstOrDefault();
                if(selectedFolder == null)
                    return string.Empty;
                if(!selectedFolder.HasParent.Equals(true))
                    return "Root";
                return selectedFolder.Name;
            }
            return string.Empty;
        }
    }
}
