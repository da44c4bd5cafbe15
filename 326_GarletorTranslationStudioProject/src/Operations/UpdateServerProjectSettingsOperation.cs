using System;
using System.IO;
using System.IO.Compression;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Sends a published project's settings to its server: the project is saved and its project file goes to the
    /// server as a settings package (a zip holding the project file at its root, as the publish package has it).
    /// </summary>
    internal class UpdateServerProjectSettingsOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id { get { return "UpdateServerProjectSettingsOperation"; } }

        public UpdateServerProjectSettingsOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory)
            : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        /// <summary>
        /// Takes no argument, or whether a failure is thrown: the automatic tasks pass false, so that a server that
        /// can't take the settings doesn't fail work already done; the failure then comes back in the result.
        /// </summary>
        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            bool throwOnFailure = ValidateArguments(args);
            string packageFilePath = Path.Combine(Path.GetTempPath(), project.Guid.ToString("N") + "-settings.zip");
            try
            {
                project.Save();
                WritePackage(packageFilePath, project.ProjectFilePath);
                var commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
                commuteClient.UpdateProjectSettings(project.Guid, packageFilePath);
            }
            catch (Exception ex) when (!throwOnFailure)
            {
                return new SimpleBooleanProjectOperationResult { IsSuccesful = false, Result = ex };
            }
            finally
            {
                if (File.Exists(packageFilePath))
                {
                    File.Delete(packageFilePath);
                }
            }

            return new SimpleBooleanProjectOperationResult { IsSuccesful = true };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        private static void WritePackage(string packageFilePath, string projectFilePath)
        {
            if (File.Exists(packageFilePath))
            {
                File.Delete(packageFilePath);
            }
            using (ZipArchive archive = ZipFile.Open(packageFilePath, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(projectFilePath, Path.GetFileName(projectFilePath));
            }
        }

        private static bool ValidateArguments(object[] args)
        {
            if (args == null || args.Length == 0)
                return true;

            if (args.Length != 1 || !(args[0] is bool throwOnFailure))
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            return throwOnFailure;
        }

        public override bool Equals(object obj)
        {
            return obj is UpdateServerProjectSettingsOperation;
        }

        public override int GetHashCode()
        {
            return 29471163;
        }
    }
}
