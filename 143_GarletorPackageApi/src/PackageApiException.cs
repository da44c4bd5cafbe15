/*
 * Exception type for the package API, with the three usual constructors: none, a message, or a
 * message and inner exception.
 */
namespace Garletor.PackageApi
{
    public class PackageApiException : System.Exception
    {
        public PackageApiException()
            : base()
        { }

        public PackageApiException(string message)
            : base(message)
        { }

        public PackageApiException(string message, System.Exception exception)
            : base(message, exception)
        { }
    }
}
