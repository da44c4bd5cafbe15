/*
 * Pairs a JSON path with the translated content that is written there.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal class TranslatedJsonToken
    {
        public string JsonPath { get; set; }
        public string Content { get; set; }
    }
}
