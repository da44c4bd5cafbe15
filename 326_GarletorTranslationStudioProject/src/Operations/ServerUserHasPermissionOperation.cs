using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Asks the server whether the signed-in user holds any of the given permissions (for example "PROJ.edit") on a
    /// published project; without arguments, whether the user may view it. A server that can't be reached or
    /// refuses the user gives an unsuccessful result.
    /// </summary>
    internal class ServerUserHasPermissionOperation : AbstractProjectOperation
    {
        private const string ViewPermission = "PROJ.view";
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id => "ServerUserHasPermissionOperation";

        public ServerUserHasPermissionOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory)
            : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            var permissions = args == null || args.Length == 0 ? ViewPermission : string.Join(",", args.Select(a => (string)a));
            bool hasPermission;
            try
            {
                var client = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
                var granted = client.UserHasPermission(project.Guid, permissions);
                hasPermission = granted != null && granted.Count > 0;
            }
            catch (Exception)
            {
                hasPermission = false;
            }
            return new SimpleBooleanProjectOperationResult { IsSuccesful = hasPermission, Result = hasPermission };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        public override bool Equals(object obj)
        {
            return obj is ServerUserHasPermissionOperation;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
