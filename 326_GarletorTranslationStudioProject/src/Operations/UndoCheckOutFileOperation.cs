using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Undoes the check-out of one file of a published project: a file checked out online (in the server's editor)
    /// has its online check-out undone, any other its external one; then the file, and a merged file's children, no
    /// longer read as checked out.
    /// </summary>
    internal class UndoCheckOutFileOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id { get { return "UndoCheckOutFileOperation"; } }

        public UndoCheckOutFileOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory)
            : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            var file = ValidateArguments(args);
            var commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);

            // The server call comes first, so if it throws the local check-out is left as it was.
            if (file.IsCheckedOutOnline)
            {
                commuteClient.UndoOnlineCheckOutFiles(project.Guid, file.Guid);
            }
            else
            {
                commuteClient.UndoExternalCheckOutFiles(project.Guid, new[] { file.Guid });
            }

            ClearCheckOut(file);
            if (file is IMergedTranslatableFile mergedFile)
            {
                foreach (ITranslatableFile childFile in mergedFile.ChildFiles)
                {
                    ClearCheckOut(childFile);
                }
            }

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = true
            };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        private static void ClearCheckOut(IProjectFile file)
        {
            var state = file.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
            state.CheckedOutTo.Value = "";
            state.CheckedOutAt.Reset();
        }

        private static IProjectFile ValidateArguments(object[] args)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);

            if (args.Length != 1)
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            var file = args[0] as IProjectFile;

            if (file == null)
                throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);

            return file;
        }

        public override bool Equals(object obj)
        {
            return obj is UndoCheckOutFileOperation;
        }

        public override int GetHashCode()
        {
            return 40213387;
        }
    }
}
