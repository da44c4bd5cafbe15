/*
 * Resolves the project management service and the projects view service from the container and
 * registers each with the supplied service context, project management first.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Application
{
    internal class ServiceOperator : IServiceOperator
    {
        /// <summary>
        /// The services are resolved on every RegisterServices call, not when the operator is
        /// constructed.
        /// </summary>
        private readonly IContainer _container;
       
        public ServiceOperator(IContainer container)
        {
            _container = container;
        }
        public void RegisterServices(IServiceContext serviceContext)
        {
            var projectManagementService = _container.GetInstance<IProjectManagementService>();
            serviceContext.RegisterService(projectManagementService);

            var projectViewService = _container.GetInstance<IProjectsViewService>();
            serviceContext.RegisterService(projectViewService);
            
        }
    }
}
