namespace Garletor.ProjectApi
{
    /// <summary>
    /// The <see cref="PackageLicenseCheckFailedException"/> is a simple class that extens the
    /// <see cref="ProjectApiException"/> class and is thrown when a <see cref="SdlxliffPackage"/>
    /// is created in an environment where the user does not have a valid license to use Studion or the SDK.
    /// </summary>
    public class PackageLicenseCheckFailedException : ProjectApiException
    {
        /// <summary>
        /// Only a message constructor is declared, so no inner exception can be attached when this
        /// is thrown.
        /// </summary>
        public PackageLicenseCheckFailedException(string message) : base(message)
        {
        }
    }
}
