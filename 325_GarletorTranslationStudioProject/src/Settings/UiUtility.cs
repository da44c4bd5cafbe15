/*
 * Picks the 16-by-16 image shown for a file type definition, falling back to a shared no-icon
 * image when its icon descriptor is empty or not valid.
 */
using System.Drawing;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    class UiUtility
    {
        public static Image GetFileTypeImage(IFileTypeDefinition fileTypeDefinition)
        {
            var iconDescriptor = fileTypeDefinition.FileTypeInformation.Icon;
            if (iconDescriptor.IsEmpty || !iconDescriptor.IsValid)
            {
                return ImageResources.no_icon;
            }
            return iconDescriptor.GetImage(new Size(16, 16));
        }
    }	
}
