/*
 * Checks the JSON document at a file path and returns a ValidationResult.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Sniffer
{
    internal interface IJsonValidator
    {
        ValidationResult ValidateJsonDocument(string filePath);
    }
}
