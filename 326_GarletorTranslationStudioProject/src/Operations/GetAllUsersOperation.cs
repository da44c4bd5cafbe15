/*
 * Fetches every user from the server's user manager and converts each to the project API's user
 * type. Execute accepts no arguments and returns the converted users as the result of a successful
 * operation.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Server;
using GARLETOR.ApiClientSDK.GS.Models;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    internal class GetAllUsersOperation : AbstractProjectOperation, IProjectOperation
    {
        private readonly IUserManagerClientFactory _userManagerClientFactory;

        private static string Id { get { return "GetAllUsersOperation"; } }

        public GetAllUsersOperation(IProjectOperationSpecification projectOperationSpecification, IUserManagerClientFactory userManagerClientFactory) : base(projectOperationSpecification)
        {
            _userManagerClientFactory = userManagerClientFactory;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            ValidateArguments(args);
            var result = GetAllUsers(project.PublishProjectOperation.UnqualifiedServerUri);

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = true,
                Result = result
            };
        }

        /// <summary>
        /// Written as an iterator, so the client is created and the request sent only when the
        /// caller enumerates Result, once per enumeration; the client is disposed when enumeration
        /// ends or its enumerator is disposed, and server errors surface then rather than inside
        /// Execute.
        /// </summary>
        private IEnumerable<IUser> GetAllUsers(Uri serverUri)
        {
            // The client is built from the project's unqualified server address.
            using (IUserManagerClient umc = _userManagerClientFactory.Create(serverUri.AbsoluteUri, null))
            {
                UserDetails[] users = umc.GetAllUsers();
                foreach (UserDetails ud in users)
                {
                    yield return ServerUserManager.ToProjectApiUser(ud);
                }
            }
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        private static void ValidateArguments(object[] args)
        {
            // Any argument array, even an empty one, is rejected; callers must pass null.
            if (args != null)
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
        }

        public override bool Equals(object obj)
        {
            return obj is GetAllUsersOperation;
        }

        public override int GetHashCode()
        {
            return 70993842;
        }
    }
}
