namespace Garletor.ProjectApi.Implementation.Operations
{
    /// <summary>
    /// Resolves a project's operations from the program's operation (a composite of all it has): the
    /// operation is given for an id it allows on the project, else none.
    /// </summary>
    public class ProjectOperationFactory : IProjectOperationFactory
    {
        private readonly IProjectOperation _operation;

        public ProjectOperationFactory(IProjectOperation operation)
        {
            _operation = operation;
        }

        public IProjectOperation Resolve(string id, IProject project)
        {
            return _operation.IsAllowed(project, id) ? _operation : null;
        }
    }
}
