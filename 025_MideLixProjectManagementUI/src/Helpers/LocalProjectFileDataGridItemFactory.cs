using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Makes a local project's files list rows, in the language set last (a merged file's rows make its parts' rows
    /// through it).
    /// </summary>
    public class LocalProjectFileDataGridItemFactory : IFileDataGridItemFactory
    {
        private readonly IFileDataGridItemBitmapProvider _bitmapProvider;

        public LocalProjectFileDataGridItemFactory(IFileDataGridItemBitmapProvider bitmapProvider)
        {
            _bitmapProvider = bitmapProvider;
        }

        public Language Language { get; set; }

        public IProjectFileDataGridItemModel CreateFileListItem(IProjectFile projectFile)
        {
            return new LocalProjectFileDataGridItemModel(projectFile, Language, _bitmapProvider, this);
        }

        public bool IsForProject(IProject project)
        {
            return !project.IsCloudBased;
        }
    }
}
