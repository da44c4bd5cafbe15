/*
 * Contract that supplies a bitmap image for one project file.
 */
using Garletor.ProjectApi;
using System.Drawing;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IFileDataGridItemBitmapProvider
    {
        Bitmap GetFileBitmap(IProjectFile file);
    }
}
