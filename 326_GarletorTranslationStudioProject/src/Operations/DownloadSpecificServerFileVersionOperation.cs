/*
 * Downloads one given version of a project file from the project's server, forwarding transfer
 * progress to an optional handler that can cancel it. Execute validates four arguments, unpacks
 * them, builds a client from the project's server URI and hands a callback to the version
 * download; the result reports success unless the handler cancelled.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class DownloadSpecificServerFileVersionOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id { get { return "DownloadSpecificServerFileVersionOperation"; } }

        public DownloadSpecificServerFileVersionOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory)
            : base(specification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Must run before GetArguments, whose casts assume the types checked here; a wrong
            // type would otherwise throw InvalidCastException there.
            ValidateArguments(args);

            var (filePath, id, version, progressEventHandler) = GetArguments(args);

            var client = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);

            bool downloadCancelled = false;
            // Each transfer event is converted to DataTransferEventArgs for the handler; if the
            // handler sets Cancel, the flag is recorded and the transfer is told to stop through
            // e.Cancel. With no handler the download runs to the end.
            client.GetFileVersion(project.Guid, filePath, id, version, (object sender, FileTransferEventArgs e) =>
            {
                if (progressEventHandler != null)
                {
                    var evt = e.ToDataTransferEventArgs();
                    progressEventHandler(this, evt);

                    if (evt.Cancel)
                    {
                        downloadCancelled = true;
                        e.Cancel = true;
                    }
                }
            });

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = !downloadCancelled
            };
        }

        private (string, Guid, int, EventHandler<DataTransferEventArgs>) GetArguments(object[] args)
        {
            return ((string)args[0], (Guid)args[1], (int)args[2], args[3] as EventHandler<DataTransferEventArgs>);
        }

        /// <summary>
        /// Expects { string filePath, Guid id, int version, handler or null }; the wrong-type
        /// messages get the expected type and the 1-based position.
        /// </summary>
        private void ValidateArguments(object[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
            }

            if (args.Length != 4)
            {
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
            }

            if (!(args[0] is string))
            {
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(string), 1));
            }

            if (!(args[1] is Guid))
            {
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(Guid), 2));
            }

            if (!(args[2] is int))
            {
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(int), 3));
            }

            // Null is accepted for the handler, but any other value that is not that delegate type
            // is rejected.
            if (args[3] != null && !(args[3] is EventHandler<DataTransferEventArgs>))
            {
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(EventHandler<DataTransferEventArgs>), 4));
            }

        }
    }
}
