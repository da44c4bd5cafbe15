/*
 * An exception whose message reports a string that failed to deserialize into a named model.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Rest.Exceptions
{
    public class ModelDeserializationException : Exception
    {
        /// <summary>
        /// The message quotes the raw result and the model name, and the base exception is kept as
        /// InnerException.
        /// </summary>
        public ModelDeserializationException(string modelName, string result, Exception baseException) :
            base($"The following string \"{result}\" failed to be deserialized into \"{modelName}\" model. See the inner exception for more details.", baseException)
        {
        }
    }
}
