using System;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging
{
    /// <summary>
    /// A package operation that did not complete: the message of the job that ran it, followed by
    /// the errors the operation reported, and the operation itself.
    /// </summary>
    public class PackageOperationFailedException : Exception
    {
        public PackageOperationFailedException(string message, IPackageOperation packageOperation)
            : base(message)
        {
            PackageOperation = packageOperation;
        }

        public IPackageOperation PackageOperation { get; }

        public static PackageOperationFailedException CreatePackageOperationFailedException(IPackageOperation packageOperation, string message)
        {
            var errors = packageOperation.Result == null
                ? Enumerable.Empty<string>()
                : packageOperation.Result.Messages.Where(m => m.Level == MessageLevel.Error).Select(m => m.Message);
            return new PackageOperationFailedException(string.Join(Environment.NewLine, new[] { message }.Concat(errors)), packageOperation);
        }
    }
}
