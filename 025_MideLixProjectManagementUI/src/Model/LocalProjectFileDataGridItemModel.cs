/*
 * Adds the file role and size to a project file grid row. Both are read from ProjectFile on every
 * access, so they follow that object rather than a value captured at construction.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model
{
    public class LocalProjectFileDataGridItemModel : ProjectFileDataGridItemModel, ILocalProjectFileDataGridItemModel
    {
        public LocalProjectFileDataGridItemModel(
            IProjectFile projectFile,
            Language language,
            IFileDataGridItemBitmapProvider bitmapProvider,
            IFileDataGridItemFactory factory)
            : base(projectFile, language, bitmapProvider, factory)
        {
        }

        public FileRole Role => ProjectFile.FileRole;

        public long Size => ProjectFile.Size;
    }
}
