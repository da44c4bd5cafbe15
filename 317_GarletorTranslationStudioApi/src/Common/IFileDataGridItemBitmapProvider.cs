/*
 * Declares supplying the icon bitmap shown for one project file in a grid.
 */
using System.Drawing;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IFileDataGridItemBitmapProvider
	{
		Bitmap GetFileBitmap(IProjectFile file);
	}
}
