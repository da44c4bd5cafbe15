/*
 * Root of the bilingual model: it holds the language codes and the file list, and it converts to
 * and from JSON with the shared settings from BcmSerializerSetup. Because of OptIn, only members
 * marked JsonProperty are written or read. When reading, the caller can ask for text that yields
 * no document, or a document with an empty id, to be rejected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Core.Bcm.BcmModel.Serialization;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A bilingual document: its languages and its files.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Document : MetadataContainer
    {
        public Document()
        {
        }

        public Document(string name, string sourceLanguageCode, string targetLanguageCode, IEnumerable<File> files)
        {
            Name = name;
            SourceLanguageCode = sourceLanguageCode;
            TargetLanguageCode = targetLanguageCode;
            // A null file list leaves Files empty instead of throwing.
            if (files != null)
            {
                Files.AddRange(files);
            }
        }

        /// <summary>
        /// Each new document gets a fresh GUID string; when JSON is read, an id present in the text
        /// overwrites it.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; } = Guid.NewGuid().ToString();

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sourceLanguageCode")]
        public string SourceLanguageCode { get; set; }

        [JsonProperty("targetLanguageCode")]
        public string TargetLanguageCode { get; set; }

        /// <summary>
        /// A plain List, so adding a file here gives the file no reference back to the document.
        /// </summary>
        [JsonProperty("files")]
        public List<File> Files { get; set; } = new List<File>();

        /// <summary>
        /// The document as JSON.
        /// </summary>
        public string SerializeToString(bool indented = false)
        {
            // Formatting here is Newtonsoft's enum and chooses between indented and single-line
            // output.
            return JsonConvert.SerializeObject(this, indented ? Formatting.Indented : Formatting.None, BcmSerializerSetup.CreateSettings());
        }

        /// <summary>
        /// The document in the JSON text. With <paramref name="validate"/> the text must hold a document with an id.
        /// </summary>
        public static Document DeserializeFromString(string json, bool validate)
        {
            var document = JsonConvert.DeserializeObject<Document>(json, BcmSerializerSetup.CreateSettings());
            // When the JSON has no "id", the GUID from the initializer stays, so this check fails
            // only for a null result or an id that is explicitly null or empty. Without validate,
            // a null document may be returned.
            if (validate && (document == null || string.IsNullOrEmpty(document.Id)))
            {
                throw new JsonSerializationException("The text holds no document.");
            }
            return document;
        }
    }
}
