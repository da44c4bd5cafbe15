/*
 * Checks whether a file holds JSON that Json.NET can parse. It reads the whole file as text and
 * hands it to the untyped deserializer. The outcome goes into a ValidationResult, which flags an
 * error on a parse failure or a null result.
 */
using System.IO;

using Newtonsoft.Json;
using Garletor.FileTypeSupport.Filters.Json.Resources;

namespace Garletor.FileTypeSupport.Filters.Json.Sniffer
{
    internal class JsonValidator : IJsonValidator
    {
        public ValidationResult ValidateJsonDocument(string filePath)
        {            
            using (var r = File.OpenText(filePath))
            {
                return IsValidJson(r.ReadToEnd());
            }
        }

        private static ValidationResult IsValidJson(string strInput)
        {
            try
            {                
                var obj = JsonConvert.DeserializeObject(strInput);
                // A null result is reported as an error with the empty-file message, not as valid
                // JSON.
                return obj != null ? CreateValidationResult(false, string.Empty) : 
                    CreateValidationResult(true, StringResources.EmptyFileError);
            }
            catch(JsonException ex)
            {
                // Only JsonException is caught, and its message becomes the error text.
                return CreateValidationResult(true, ex.Message);
            }
        }

        private static ValidationResult CreateValidationResult(bool hasErrors, string errorMessage)
        {
            return new ValidationResult
            {
                HasErrors = hasErrors,
                ErrorMessage = errorMessage
            };
        }
    }
}
