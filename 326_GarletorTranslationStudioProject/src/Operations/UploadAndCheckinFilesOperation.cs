/*
 * Combines two other project operations into one step. Execute first validates the arguments into
 * a non-empty file array, an optional comment and an optional progress handler. It then runs
 * "UploadFilesOperation" with those values plus false. If the upload yields a non-null result, it
 * passes that result and the comment to "CheckInFilesOperation" and reports progress at 95 and 100
 * percent around that call. The caller always gets back the files it passed in, not the upload
 * output.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    internal class UploadAndCheckinFilesOperation : AbstractProjectOperation
    {
        private static string Id
        {
            get { return "UploadAndCheckinFilesOperation"; }
        }

        public UploadAndCheckinFilesOperation(IProjectOperationSpecification specification) : base(specification)
        {
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            string comment;
            EventHandler<UploadAndCheckinEventArgs> progressEventHandler;
            // Validation throws before either operation runs, so bad input never reaches the
            // upload.
            var arguments = ValidateArguments(project, args, out comment, out progressEventHandler);

            // Result is read straight off the returned object, so a null return from
            // ExecuteOperation would throw here.
            var result = project.ExecuteOperation("UploadFilesOperation", new object[]
                    {arguments, comment, progressEventHandler, false}).Result;

            if (result != null)
            {
                if (progressEventHandler != null)
                {
                    var argsProgress = new UploadAndCheckinEventArgs
                        {Message = StringResources.UploadAndCheckinFiles_CheckIn, PercentComplete = 95};

                    progressEventHandler(this, argsProgress);
                }

                // The upload's result is checked in, not the original files, and the check-in's
                // own outcome is not inspected.
                project.ExecuteOperation("CheckInFilesOperation", new[] {result, comment});

                if (progressEventHandler != null)
                {
                    var argsProgress = new UploadAndCheckinEventArgs
                        {Message = StringResources.UploadAndCheckinFiles_CheckIn, PercentComplete = 100};

                    progressEventHandler(this, argsProgress);
                }
            }

            // if project files are null, the project file(s) were already uploaded, return files as is
            return new SimpleBooleanProjectOperationResult {IsSuccesful = true, Result = arguments};
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // Unlike a plain equality check, this accepts the Id in any casing.
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        private static IProjectFile[] ValidateArguments(IProject project, object[] args, out string comment,
            out EventHandler<UploadAndCheckinEventArgs> progressEventHandler)
        {
            if (args == null)
            {
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
            }
            // Exactly three elements are required: files, comment and handler, in that order.
            if (args.Length != 3)
            {
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
            }

            var files = args[0] as IProjectFile[];

            // A null value and an element that is not an IProjectFile[] both end up here, because
            // the as-cast yields null in either case.
            if (files == null)
            {
                throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
            }

            if (files.Length == 0)
            {
                throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);
            }

            // A missing or non-string comment becomes null silently instead of raising an error.
            comment = args[1] as string;

            // A null handler is allowed and turns off progress reports, but a non-null value of
            // another type is rejected.
            if (args[2] != null && !(args[2] is EventHandler<UploadAndCheckinEventArgs>))
            {
                throw new ArgumentException(StringResources.UploadFilesOperationInvalidEventHandlerMessage);
            }

            progressEventHandler = args[2] as EventHandler<UploadAndCheckinEventArgs>;

            return files;
        }

        public override bool Equals(object obj)
        {
            return obj is UploadAndCheckinFilesOperation;
        }

        public override int GetHashCode()
        {
            // A fixed hash matches Equals, which treats every instance of this type as equal.
            return 87907494;
        }
    }
}
