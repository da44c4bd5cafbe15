/*
 * Keeps a serialized document as raw content and reads from it at once only the document's own
 * properties and each file's data, leaving paragraph units in the content until a file asks for
 * them. Each read of units opens the content again and walks the JSON token by token to the file's
 * place in the "files" array, so files are reached by position, not by id. Loaded units are cached
 * in a per-file state shared with the file serializers handed out. Saving writes cached units as
 * objects and copies the others token by token, and Clone saves and reads the result back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Bcm.BcmModel.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    /// <summary>
    /// Reads the document's data and its files' data at once, and a file's paragraph units only when they are asked for.
    /// </summary>
    internal sealed class PartialBcmSerializer : IPartialBcmSerializer
    {
        private const string FilesProperty = "files";
        private const string ParagraphUnitsProperty = "paragraphUnits";

        private readonly JsonSerializer _serializer = JsonSerializer.Create(BcmSerializerSetup.CreateSettings());
        private readonly PartialBcmContent _content;
        /// <summary>
        /// Kept only so that Clone can give the copy the same memory limit.
        /// </summary>
        private readonly int _fileSizeLimitInMB;
        private readonly JObject _documentData;
        /// <summary>
        /// One state per file, in content order: a file's index here is its position in the
        /// content's "files" array, which ReadParagraphUnits and LoadParagraphUnits rely on.
        /// </summary>
        private readonly List<FileState> _files = new List<FileState>();

        public PartialBcmSerializer(PartialBcmContent content, bool validate, int fileSizeLimitInMB)
        {
            _content = content;
            _fileSizeLimitInMB = fileSizeLimitInMB;
            _documentData = ReadDocumentData();
            // With validation, a document with no non-empty "id" is refused; the factory then
            // disposes the content.
            if (validate && string.IsNullOrEmpty((string)_documentData["id"]))
            {
                throw new JsonSerializationException("The content holds no document.");
            }
        }

        /// <summary>
        /// Ids come from each file's data as read. A file with no id gives null, and if two files
        /// share an id, GetFileSerializer only reaches the first.
        /// </summary>
        public IReadOnlyList<string> GetFileIds() => _files.Select(file => file.Data.Id).ToList();

        public IPartialFileSerializer GetFileSerializer(string fileId)
        {
            var state = _files.FirstOrDefault(file => file.Data.Id == fileId);
            if (state == null)
            {
                throw new ArgumentException($"The document has no file '{fileId}'.", nameof(fileId));
            }
            // Each call makes a new file serializer on the same state, so changes made through any
            // of them are seen by the others and written on save.
            return new PartialFileSerializer(this, state);
        }

        public IPartialBcmSerializer Clone()
        {
            var stream = new MemoryStream();
            // The copy is made from saved JSON, so it holds the units loaded and changed so far;
            // validation is off because this content came from a document already read.
            SaveAsJson(stream);
            stream.Position = 0;
            return new PartialBcmSerializerFactory { FileSizeLimitInMBForInMemory = _fileSizeLimitInMB }.CreateSerializer(stream, false);
        }

        public void SaveAsJson(Stream stream)
        {
            // UTF-8 without a byte order mark; the last argument leaves the caller's stream open.
            var writer = new StreamWriter(stream, new UTF8Encoding(false), 81920, true);
            SaveAsJson(writer);
            writer.Flush();
        }

        public void SaveAsJson(TextWriter writer)
        {
            var jsonWriter = new JsonTextWriter(writer) { Formatting = Formatting.None, CloseOutput = false };
            jsonWriter.WriteStartObject();
            // The document's own properties come first, then "files". ReadDocumentData never
            // stores "files" among these properties, so it is written only once.
            foreach (var property in _documentData.Properties())
            {
                property.WriteTo(jsonWriter);
            }
            jsonWriter.WritePropertyName(FilesProperty);
            jsonWriter.WriteStartArray();
            for (var index = 0; index < _files.Count; index++)
            {
                // Serialized from the current File object, with any updates, and its
                // "paragraphUnits" removed, so the units come only from WriteParagraphUnits.
                var fileData = JObject.FromObject(_files[index].Data, _serializer);
                fileData.Remove(ParagraphUnitsProperty);
                jsonWriter.WriteStartObject();
                foreach (var property in fileData.Properties())
                {
                    property.WriteTo(jsonWriter);
                }
                jsonWriter.WritePropertyName(ParagraphUnitsProperty);
                WriteParagraphUnits(jsonWriter, index);
                jsonWriter.WriteEndObject();
            }
            jsonWriter.WriteEndArray();
            jsonWriter.WriteEndObject();
            jsonWriter.Flush();
        }

        public void Dispose()
        {
            _files.Clear();
            _content.Dispose();
        }

        internal List<ParagraphUnit> LoadParagraphUnits(FileState state)
        {
            if (state.ParagraphUnits != null)
            {
                return state.ParagraphUnits;
            }
            var paragraphUnits = new List<ParagraphUnit>();
            // The file's index in _files is its position in the content, as ReadParagraphUnits
            // counts file objects.
            ReadParagraphUnits(_files.IndexOf(state), reader =>
            {
                var paragraphUnit = _serializer.Deserialize<ParagraphUnit>(reader);
                // Each unit points to the file data that is current when it is read;
                // UpdateFileDataWithoutParagraphUnits moves the links when that data is replaced.
                paragraphUnit.ParentFile = state.Data;
                paragraphUnits.Add(paragraphUnit);
            });
            // Cached so that later calls return the same unit objects, which is how updates
            // survive until save.
            state.ParagraphUnits = paragraphUnits;
            return paragraphUnits;
        }

        internal File CopyFileData(File file)
        {
            // A copy by round trip through JSON with the model's settings; "paragraphUnits" is
            // dropped before reading back, so the copy carries no units.
            var data = JObject.FromObject(file, _serializer);
            data.Remove(ParagraphUnitsProperty);
            return data.ToObject<File>(_serializer);
        }

        private void WriteParagraphUnits(JsonWriter jsonWriter, int fileIndex)
        {
            var state = _files[fileIndex];
            jsonWriter.WriteStartArray();
            if (state.ParagraphUnits != null)
            {
                foreach (var paragraphUnit in state.ParagraphUnits)
                {
                    _serializer.Serialize(jsonWriter, paragraphUnit);
                }
            }
            else
            {
                // Units never read are copied as they stand.
                ReadParagraphUnits(fileIndex, reader => jsonWriter.WriteToken(reader));
            }
            jsonWriter.WriteEndArray();
        }

        /// <summary>
        /// Reads the document's properties and its files' data, skipping the paragraph units.
        /// </summary>
        private JObject ReadDocumentData()
        {
            var documentData = new JObject();
            using (var reader = OpenReader())
            {
                // The content must start with a JSON object, else it is not taken as a document.
                if (!reader.Read() || reader.TokenType != JsonToken.StartObject)
                {
                    throw new JsonSerializationException("The content is not a serialized document.");
                }
                // The loop stops at the first token that is not a property name, which is the end
                // of the object.
                while (reader.Read() && reader.TokenType == JsonToken.PropertyName)
                {
                    var name = (string)reader.Value;
                    reader.Read();
                    if (name != FilesProperty)
                    {
                        documentData[name] = JToken.ReadFrom(reader);
                        continue;
                    }
                    // A "files" value that is not an array is skipped, leaving the document with
                    // no files.
                    if (reader.TokenType != JsonToken.StartArray)
                    {
                        reader.Skip();
                        continue;
                    }
                    // ReadFileData reads each file object to its end, so the next Read lands on
                    // the next file or on the end of the array.
                    while (reader.Read() && reader.TokenType == JsonToken.StartObject)
                    {
                        _files.Add(new FileState { Data = ReadFileData(reader) });
                    }
                }
            }
            return documentData;
        }

        private File ReadFileData(JsonReader reader)
        {
            var fileData = new JObject();
            while (reader.Read() && reader.TokenType == JsonToken.PropertyName)
            {
                var name = (string)reader.Value;
                reader.Read();
                // Units are skipped here, so after this first pass only file data is held in
                // memory.
                if (name == ParagraphUnitsProperty)
                {
                    reader.Skip();
                }
                else
                {
                    fileData[name] = JToken.ReadFrom(reader);
                }
            }
            return fileData.ToObject<File>(_serializer);
        }

        /// <summary>
        /// Calls <paramref name="readParagraphUnit"/> with the reader on each paragraph unit of the file in the content.
        /// </summary>
        private void ReadParagraphUnits(int fileIndex, Action<JsonReader> readParagraphUnit)
        {
            using (var reader = OpenReader())
            {
                // Moves onto the document's opening object; the constructor has already checked
                // the content's shape.
                reader.Read();
                while (reader.Read() && reader.TokenType == JsonToken.PropertyName)
                {
                    var name = (string)reader.Value;
                    reader.Read();
                    if (name != FilesProperty || reader.TokenType != JsonToken.StartArray)
                    {
                        reader.Skip();
                        continue;
                    }
                    var index = 0;
                    while (reader.Read() && reader.TokenType == JsonToken.StartObject)
                    {
                        // Files before the wanted one are skipped whole. For example, with
                        // fileIndex 2 the first two file objects are skipped and the third one's
                        // units are read.
                        if (index++ != fileIndex)
                        {
                            reader.Skip();
                            continue;
                        }
                        while (reader.Read() && reader.TokenType == JsonToken.PropertyName)
                        {
                            var fileProperty = (string)reader.Value;
                            reader.Read();
                            if (fileProperty != ParagraphUnitsProperty || reader.TokenType != JsonToken.StartArray)
                            {
                                reader.Skip();
                                continue;
                            }
                            // The callback must leave the reader at the end of the unit object
                            // (Deserialize and WriteToken do), so the next Read reaches the next
                            // unit or the end of the array.
                            while (reader.Read() && reader.TokenType == JsonToken.StartObject)
                            {
                                readParagraphUnit(reader);
                            }
                        }
                        // Returns as soon as the wanted file is done, leaving the rest of the
                        // content unread.
                        return;
                    }
                    return;
                }
            }
        }

        private JsonTextReader OpenReader()
        {
            // With no date parsing, date strings stay as written, so unread units copied token by
            // token keep them unchanged. CloseInput makes disposing the reader also close the
            // content stream.
            return new JsonTextReader(new StreamReader(_content.Open(), Encoding.UTF8)) { CloseInput = true, DateParseHandling = DateParseHandling.None };
        }

        internal sealed class FileState
        {
            public File Data { get; set; }

            /// <summary>
            /// The paragraph units once read (with the changes made); null while they are only in the content.
            /// </summary>
            public List<ParagraphUnit> ParagraphUnits { get; set; }

            /// <summary>
            /// Set by each update through a file serializer; while true, the cached units hold the
            /// changes and are kept when a file serializer is disposed.
            /// </summary>
            public bool IsChanged { get; set; }
        }
    }
}
