/*
 * Asks the project server whether a name is valid for the project. The check runs against each
 * organization listed in the project's publish settings. Execute takes one argument, reads the
 * comma-separated organization ids, opens a commute client for the project's publish server URI
 * and returns the server's answer as the operation result.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	using Garletor.ProjectApi;
  using Garletor.ProjectApi.Server;
	using System;
	using System.Linq;

	internal class CanRenameToOperation : AbstractProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
	
		private static string Id => "CanRenameToOperation";

		public CanRenameToOperation(IProjectOperationSpecification projectOperationSpecification,IProjectServerCommuteClientFactory commuteClientFactory)
			: base(projectOperationSpecification)
		{
			_commuteClientFactory = commuteClientFactory;
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			ValidateArguments(out var name, args);

			// For example, "a,b" splits into two ids, and each id must parse as a Guid at the
			// Select below or new Guid throws.
			var orgIds = project.Settings.GetSettingsGroup<PublishProjectOperationSettings>().OrganizationIds.Value
				.Split(',');
			var commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
			var result = commuteClient.IsValidProjectName(orgIds.Select(orgId => new Guid(orgId)).ToArray(), name);

			return new SimpleBooleanProjectOperationResult { IsSuccesful = result };
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		private static void ValidateArguments(out string name, object[] args)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			}
			if (args.Length != 1)
			{
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
			}

			// A non-string argument is not rejected: as yields null, and that null name is sent to
			// the server.
			name = args[0] as string;
		}

		/// <summary>
		/// All instances count as equal, which matches the constant hash code below.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is CanRenameToOperation;
		}

		public override int GetHashCode()
		{
			return 82976876;
		}
	}
}
