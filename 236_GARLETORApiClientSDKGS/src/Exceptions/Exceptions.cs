/*
 * Defines the exception hierarchy raised when an API call fails. ApiGenericException is the root;
 * ApiClientException adds an HTTP status, a trace id and raw request/response text, and appends
 * the trace id to Message. Subclasses that take an ApiExceptionModel build their message from its
 * fields and copy its status code. MfaNotConfiguredException sits directly under the root and has
 * none of those extra fields. Every type keeps a serialization constructor that forwards to its
 * base.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions
{
    /// <summary>
    /// Abstract, so it is only created through subclasses, which choose the message text and fill
    /// in the extra properties.
    /// </summary>
    [Serializable]
    public abstract class ApiClientException : ApiGenericException
    {
        protected ApiClientException(string message) : base(message)
        {
        }

        protected ApiClientException(string message, Exception ex) : base(message, ex)
        {
        }

        protected ApiClientException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Null unless a subclass constructor copies it from the model; ApiErrorException and
        /// ModelDeserializationException leave it null.
        /// </summary>
        public virtual HttpStatusCode? StatusCode { get; protected set; }

        public override string Message
        {
            get
            {
                // Starts empty so that with no trace id the base message is returned unchanged;
                // with base "Request failed" and TraceId "abc" the result is "Request failed
                // TraceId=abc".
                var message = "";
                if(!string.IsNullOrEmpty(TraceId))
                {
                    // The leading space separates the id from the base text, since nothing else is
                    // inserted between them.
                    message += $" TraceId={TraceId}";
                }


                return $"{base.Message}{message}";
            }
        }

        /// <summary>
        /// The protected internal setter lets any code in this assembly attach the trace id after
        /// the exception is constructed, not only subclasses.
        /// </summary>
        public virtual string TraceId { get; protected internal set; }

        /// <summary>
        /// Like TraceId, the raw request and response text are set after construction, so none of
        /// the constructors here fill them.
        /// </summary>
        public virtual string RequestMessage { get; protected internal set; }

        public virtual string ResponseMessage { get; protected internal set; }
    }

    /// <summary>
    /// Concrete subclass that takes only free text and no model, so its StatusCode stays null.
    /// </summary>
    [Serializable]
    public class ApiErrorException : ApiClientException
    {
        public ApiErrorException(string message) : base(message)
        {
        }

        protected ApiErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    

    /// <summary>
    /// Root type: catching it covers both the ApiClientException branch and
    /// MfaNotConfiguredException.
    /// </summary>
    [Serializable]
    public class ApiGenericException : Exception
    {
        public ApiGenericException()
        {
        }

        public ApiGenericException(string message) : base(message)
        {
        }

        public ApiGenericException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ApiGenericException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class ApiMethodNotAllowedException : ApiClientException
    {
        /// <summary>
        /// Only the model's method and URL go into the message; the response body is left out,
        /// unlike the other model-based exceptions.
        /// </summary>
        public ApiMethodNotAllowedException(ApiExceptionModel apiException) : base(string.Format($"The requested resource does not support http method {apiException.Method} REQUEST at Url: \"{apiException.Url}\""))
        {
            StatusCode = apiException.StatusCode;
        }

        protected ApiMethodNotAllowedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class ClientSideException : ApiClientException
    {
        /// <summary>
        /// For BadRequest and method "POST" the text reads "Server responded with 400 (BadRequest)
        /// while trying to make a "POST" REQUEST at Url: "..." .", then a hint line and the full
        /// response body. The conflict, permission, not-found and server-side exceptions use the
        /// same pattern with a different hint.
        /// </summary>
        public ClientSideException(ApiExceptionModel apiException) : base(string.Format($"Server responded with {(int) apiException.StatusCode} ({apiException.StatusCode}) while trying to make a \"{apiException.Method}\" REQUEST at Url: \"{apiException.Url}\". ")  +
                                                          "\n There might be a problem with the request data\n Full response content: " + apiException.ResponseContent)
        {
            StatusCode = apiException.StatusCode;
        }

        protected ClientSideException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Declared with no access modifier, so it is internal to the assembly; outside code can catch
    /// it only as ApiClientException or a base type.
    /// </summary>
    [Serializable]
    class ConflictException : ApiClientException
    {
        public ConflictException(ApiExceptionModel apiException) : base(string.Format($"Server responded with {(int)apiException.StatusCode} ({apiException.StatusCode}) while trying to make a \"{apiException.Method}\" REQUEST at Url: \"{apiException.Url}\". ") +
                                                          "\n There might be request conflict with the current state of the target resource.\n Full response content: " + apiException.ResponseContent)
        {
            StatusCode = apiException.StatusCode;
        }

        protected ConflictException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Because it derives from ApiGenericException directly, a catch for ApiClientException will
    /// not see it, and it carries no status code or trace id.
    /// </summary>
    [Serializable]
    public class MfaNotConfiguredException : ApiGenericException
    {
        public MfaNotConfiguredException()
        {
        }

        public MfaNotConfiguredException(string message) : base(message)
        {
        }

        public MfaNotConfiguredException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected MfaNotConfiguredException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class ModelDeserializationException : ApiClientException
    {
        /// <summary>
        /// The unparsed text is embedded verbatim in the message, and the parser's exception is
        /// kept as InnerException; StatusCode is not set.
        /// </summary>
        public ModelDeserializationException(string modelName, string result, Exception baseException) : base($"The following string \"{result}\" failed to be deserialized into \"{modelName}\" model. See the inner exception for more details.", baseException)
        {

        }

        protected ModelDeserializationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class NoPermissionException : ApiClientException
    {
        /// <summary>
        /// Same message pattern as ClientSideException, with a permission hint.
        /// </summary>
        public NoPermissionException(ApiExceptionModel apiException) : base(string.Format($"Server responded with {(int) apiException.StatusCode} ({apiException.StatusCode}) while trying to make a \"{apiException.Method}\" REQUEST at Url: \"{apiException.Url}\". ") +
                                                          "\n User might not have permission to perform the attempted request\n Full response content: " + apiException.ResponseContent)
        {
            StatusCode = apiException.StatusCode;
        }

        protected NoPermissionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class ResourceNotFoundException : ApiClientException
    {
        /// <summary>
        /// Same pattern, with a hint that the resource may be gone.
        /// </summary>
        public ResourceNotFoundException(ApiExceptionModel apiException) : base(string.Format($"Server responded with {(int) apiException.StatusCode} ({apiException.StatusCode}) while trying to make a \"{apiException.Method}\" REQUEST at Url: \"{apiException.Url}\". ") +
                                                          "\n The requested resource might not exist anymore\n Full response content: " + apiException.ResponseContent)
        {
            StatusCode = apiException.StatusCode;
        }

        protected ResourceNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class ServerSideException : ApiClientException
    {
        /// <summary>
        /// Same pattern, with a hint pointing at server-side processing.
        /// </summary>
        public ServerSideException(ApiExceptionModel apiException) : base(string.Format($"Server responded with {(int) apiException.StatusCode} ({apiException.StatusCode}) while trying to make a \"{apiException.Method}\" REQUEST at Url: \"{apiException.Url}\". ")  +
                                                          "\n There might be a problem with how the server processed the request data\n Full response content: " + apiException.ResponseContent)
        {
            StatusCode = apiException.StatusCode;
        }

        protected ServerSideException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
