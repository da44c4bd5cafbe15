/*
 * Picks the data grid item factory for a project. It returns the injected factory when that
 * factory reports it handles the project. Otherwise it returns a new local project factory built
 * with the injected bitmap provider.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ProjectDataGridItemFactoryStrategy : IProjectDataGridItemFactoryStrategy
    {
        private readonly IFileDataGridItemBitmapProvider _fileDataGridItemBitmapProvider;
        private readonly IFileDataGridItemFactory _factory;

        public ProjectDataGridItemFactoryStrategy(IFileDataGridItemFactory factory, IFileDataGridItemBitmapProvider fileDataGridItemBitmapProvider)
        {
            _fileDataGridItemBitmapProvider = fileDataGridItemBitmapProvider;
            _factory = factory;
        }

        public IFileDataGridItemFactory CreateDataGridItemFactory(IProject project)
        {
            // A new local factory is created on every fallback call, so fallback instances are not
            // shared between projects.
            if (!_factory.IsForProject(project))
            {
                return new LocalProjectFileDataGridItemFactory(_fileDataGridItemBitmapProvider);
            }

            return _factory;
        }
    }
}
