/*
 * Gives a project file's grid-row Bitmap: its filter's file type icon if translatable, otherwise
 * an icon looked up by file name.
 */
using System.Drawing;
using Garletor.Platform.UI;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Service interface for retrieving file representation of <see cref="IProjectFile"/> as <see cref="Bitmap"/>.
    /// </summary>
    public class FileDataGridItemBitmapProvider : IFileDataGridItemBitmapProvider
    {
        /// <exclude/>
        public Bitmap GetFileBitmap(IProjectFile file)
        {
            if (file.FileRole == FileRole.Translatable && file.FilterDefinition != null)
            {
                var image = file.FilterDefinition.FileTypeInformation.Icon.GetImage();
                return new Bitmap(image);
            }
            // Reached by files of any other role and by translatable files that lack a filter
            // definition.
            var icon = IconUtil.GetIcon(file.FilenameInProject, true, false);
            return IconUtil.IconToBitmap(icon);
        }
    }
}
