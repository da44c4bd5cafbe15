using System;
using System.Threading.Tasks;

namespace Garletor.ProjectApi.Implementation.Operations
{
    /// <summary>
    /// The project operation the project package wizard's jobs run: with the manual tasks, the
    /// package name, its comment and the package options, it gives the project package creation
    /// of a local project, not started yet, as its result.
    /// </summary>
    public class CreateProjectPackageOperation : IProjectOperation
    {
        private const string CreateProjectPackageOperationId = "CreateProjectPackageOperation";

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            if (args == null || args.Length < 4 || !(args[0] is IManualTask[]) || !(args[1] is string))
            {
                throw new ArgumentException(string.Format(ErrorMessages.CreateProjectPackageOperation_InvalidArguments, CreateProjectPackageOperationId), "args");
            }
            ProjectPackageCreation creation = new ProjectPackageCreation((Project)project, (IManualTask[])args[0], (string)args[1],
                args[2] as string, args[3] as ProjectPackageCreationOptions);
            return new SimpleBooleanProjectOperationResult(true) { Result = creation };
        }

        public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            return Task.Run(() => Execute(project, operationId, args));
        }

        /// <summary>
        /// Local projects make their packages themselves.
        /// </summary>
        public bool IsAllowed(IProject project, string operationId)
        {
            return CreateProjectPackageOperationId.Equals(operationId) && project is Project && !(project is PackageProject);
        }
    }
}
