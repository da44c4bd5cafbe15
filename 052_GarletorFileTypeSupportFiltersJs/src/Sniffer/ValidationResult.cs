/*
 * Holds the outcome of a JSON validation: an error flag and a message.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Sniffer
{
    internal class ValidationResult
    {
        public bool HasErrors { get; set; }
        public string ErrorMessage { get; set; }
    }
}
