using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// Makes the return package wizard's data: of the given task files, or of the files of the project's manual tasks
    /// that are not completed yet.
    /// </summary>
    public class CreateReturnPackageWizardDataBuilder : ICreateReturnPackageWizardDataBuilder
    {
        private readonly IApiClientBuilder _apiClientBuilder;

        public CreateReturnPackageWizardDataBuilder(IApiClientBuilder apiClientBuilder)
        {
            _apiClientBuilder = apiClientBuilder;
        }

        public ICreateReturnPackageWizardData Build(IProject project)
        {
            return Build(project, project.ManualTasks.Where(task => task.Status != TaskStatus.Completed)
                .SelectMany(task => task.Files).Cast<ITaskFile>().ToList());
        }

        public ICreateReturnPackageWizardData Build(IProject project, IList<ITaskFile> taskFiles)
        {
            return new CreateReturnPackageWizardData(project, taskFiles.ToArray(), _apiClientBuilder);
        }
    }
}
