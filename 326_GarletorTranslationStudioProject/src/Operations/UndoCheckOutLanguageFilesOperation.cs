using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Clears server check-out marks on the given files, first on the server and then in each
    /// file's local settings.
    /// </summary>
    public class UndoCheckOutLanguageFilesOperation : AbstractProjectOperation, IProjectOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UndoCheckOutLanguageFilesOperation" /> class.
        /// </summary>
        /// <param name="specification">The specification.</param>
        /// <param name="commuteClientFactory">The project server commute client factory.</param>
        public UndoCheckOutLanguageFilesOperation(
            IProjectOperationSpecification specification,
            ICommuteClientFactory commuteClientFactory)
            : base(specification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        /// <summary>
        /// Determines whether this instance is allowed.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="operationId">The operation id.</param>
        /// <returns>
        /// <c>true</c> if this instance is allowed; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsAllowed(IProject project, string operationId)
        {
            // The operation runs only when asked for by its own id, compared without regard to
            // case, and when the base class also allows it.
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                base.IsAllowed(project, operationId);
        }

        /// <summary>
        /// Executes the specified project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="operationId">The operation id.</param>
        /// <param name="args">the project files whose check-out is undone</param>
        /// <returns>project operation result object</returns>
        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Validation throws before any server call, so bad arguments never reach the server or
            // change local settings.
            var files = ValidateArguments(args);
            
            //Send Request
            var commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri, false);

            //don't expects result
            commuteClient.UndoCheckOutLanguageFiles(project.Guid, files.Select(f => f.Guid).ToArray());

            // Local marks are cleared only after the server call returns; if that call throws, no
            // local setting is changed.
            foreach (IProjectFile projectFile in files)
            {    
                // remove the checked out information
                LanguageFileServerStateSettings settings = projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
                // An empty name together with a reset time marks the file as not checked out.
                settings.CheckedOutTo.Value = "";
                settings.CheckedOutAt.Reset();

                //check child language files
                var mergeFile = projectFile as IMergedTranslatableFile;
                // A merged file keeps its own settings apart from its children, so each child's
                // mark must be cleared as well.
                if (mergeFile != null)
                {
                    foreach (ITranslatableFile transFile in mergeFile.ChildFiles)
                    {
                        settings = transFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
                        settings.CheckedOutTo.Value = "";
                        settings.CheckedOutAt.Reset();
                    }
                }
            }

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = true
            };
        }

        /// <summary>
        /// Validates the arguments.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        private static IEnumerable<IProjectFile> ValidateArguments(object[] args)
        {
            if (args == null)
            {
                // The argument array itself is null.
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
            }

            // Exactly one argument is expected, holding the whole file collection.
            if (args.Length != 1)
            {
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
            }

            // Anything that is not a sequence of project files becomes null here and is rejected
            // below.
            var files = args[0] as IEnumerable<IProjectFile>;

            //check empty arguments
            if (files == null)
            {
                throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
            }

            // An empty selection is rejected so that the server never gets a request with no file
            // ids.
            if (files.Count() == 0)
            {
                throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);
            }

            return files;
        }

        private readonly ICommuteClientFactory _commuteClientFactory;

        /// <summary>
        /// Every instance counts as equal to every other, which matches the constant hash code
        /// below.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is UndoCheckOutLanguageFilesOperation;
        }

        public override int GetHashCode()
        {
            return 5560579;
        }

        private static string Id { get { return "UndoCheckOutLanguageFilesOperation"; } }
    }
}
