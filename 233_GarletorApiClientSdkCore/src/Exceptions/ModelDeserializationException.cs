using System;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    /// <summary>
    /// An exception that is raised when the client model deserialization fails.  This means that the API response data is of an unexpected form. A retry has little chance to resolve it.
    /// </summary>
    public class ModelDeserializationException : ApiClientException
    {
        public ModelDeserializationException(string modelName, string payload, Exception baseException)
            : base($"The following string \"{TrimPayload(payload)}\" failed to be deserialized into \"{modelName}\" model. See the inner exception for more details.", baseException)
        {
        }

        private static string TrimPayload(string payload)
        {
            const int maxLength = 1000;
            const int halfOfMaxLength = maxLength / 2;

            // A payload over 1000 characters keeps only its first 500 and last 500, so a
            // 2500-character reply logs 1000 characters plus the marker. Exactly 1000 passes
            // unchanged. A null payload throws here, inside the constructor.
            return payload.Length > maxLength ?
                $"{payload.Substring(0, halfOfMaxLength)}... < PAYLOAD REMOVED TO FIT INTO LOG SPACE > ...{payload.Substring(payload.Length - halfOfMaxLength, halfOfMaxLength)}" :
                payload;
        }
    }
}
