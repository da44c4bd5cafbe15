/*
 * Splits the first file of a partially serialized document into a stream of virtual files that
 * alternate between main-document parts and embedded files. Paragraph units are read in order and
 * split at structure tags: a marker unit ends a main part, and a boundary unit ends an embedded
 * file and starts the next main part. GetMetadataForFileIndex builds each part's metadata from
 * indexed, Base64-encoded JSON entries in the first file's metadata. It caches the clean main
 * metadata and per-type metadata heads in fields that persist across calls on one instance. All
 * yielded files share the base file's skeleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;

namespace Garletor.Core.Bcm.BcmConverters.ToBilingualApi;

internal class StreamingEmbeddedContentProcessor
{
    /// <summary>
    /// The first file's metadata with every indexed entry and the count key removed; it is the base
    /// for every even-index main part and is built only once per instance.
    /// </summary>
    private IDictionary<string, string>? _cleanMetadata;

    private readonly IPartialBcmSerializer _serializer;
    /// <summary>
    /// Type id of the last embedded file resolved; used when an index has no id of its own and the
    /// index 1 id key is absent.
    /// </summary>
    private string? _currentEmbeddedContentProcessorFileTypeDefinitionId;
    /// <summary>
    /// Metadata of the last embedded file resolved; a copy of it is returned for odd indices.
    /// </summary>
    private IDictionary<string, string> _currentEmbeddedFileMetadata;
    /// <summary>
    /// First decoded metadata seen for each embedded file type id; later embedded files of that
    /// type fill missing keys from it.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, string>> _embeddedFileTypeMetadataHeads = new(); 

    public StreamingEmbeddedContentProcessor(IPartialBcmSerializer serializer)
    {
        _serializer = serializer;
    }

    /// <summary>
    /// Runs lazily as an iterator, so the serializer is only opened and disposed as enumeration
    /// proceeds or the enumerator is disposed. Example: units A, M(marker), E1, E2, B(boundary), C
    /// yield main part [A, M] at index 0, embedded file [E1, E2] at index 1, and main part [B, C]
    /// at index 2.
    /// </summary>
    public IEnumerable<VirtualFile> ProcessEmbeddedContent()
    {
        // Only the first file id is read.
        var fileIds = _serializer.GetFileIds();
        if (!fileIds.Any())
        {
            yield break;
        }

        using IPartialFileSerializer? fileSerializer = _serializer.GetFileSerializer(fileIds[0]);
        File? baseFile = fileSerializer?.GetFileWithoutParagraphUnits();
        var fileMetadata = baseFile?.Metadata;

        if (fileMetadata == null)
        {
            yield break;
        }

        if (_cleanMetadata == null)
        {
            // A non-numeric, zero or negative count yields nothing; later calls reuse the cached
            // copy and skip this check.
            if (!int.TryParse(fileMetadata["#DALDAVEL_FC#"], out var numberOfFiles) || numberOfFiles <= 0)
                yield break;

            // The copy is taken before the removal below, so that key is dropped only from
            // fileMetadata itself.
            _cleanMetadata = new Dictionary<string, string>(fileMetadata);
            CleanMetadata(_cleanMetadata, numberOfFiles);
        }

        // Remove paragraph unit embedded euristic metadata
        fileMetadata.Remove("GARLETOR_SUBCONTENT_FILE_END");
        var skeleton = baseFile?.Skeleton;
        File? file = null;

        // Units for the part being built; a new list follows every yield because each VirtualFile
        // keeps the list it was given.
        var paragraphUnits = new List<ParagraphUnit>();
        // Even values address main parts and odd values embedded files; each split adds one.
        var embeddedFileIndex = 0;
        var state = new ProcessingState
        {
            IsInMain = false,
            NextFileMarker = false,
            BoundaryProcessed = false
        };

        foreach (var pu in fileSerializer.GetAllParagraphUnits())
        {
            // I need to retrieve the metadata always from the first index
            if (file == null)
            {
                var (metadata, _) = GetMetadataForFileIndex(fileMetadata, embeddedFileIndex);
                file = CreateNewFile(baseFile, metadata);
                file.DependencyFiles = baseFile.DependencyFiles;
                state.IsInMain = true;
            }

            // Null unless the unit's first source sub-item is a structure tag, so ordinary units
            // fall to the default branch.
            var structuralContent = GetStructureTagContent(pu);

            // I process the structural tags of the paragraph units
            if (state.NextFileMarker && structuralContent != "#GARLETOR-SUBCONTENT-MARKER#")
            {
                state.NextFileMarker = false;
                state.IsInMain = false;

                // The flushed main part ends with the marker unit.
                if (paragraphUnits.Count > 0)
                {
                    yield return new VirtualFile(file, paragraphUnits, skeleton);
                    paragraphUnits = new List<ParagraphUnit>();
                }

                // Now process paragraph unit at sub file index
                var (metadata, fileTypeDefinitionId) = GetMetadataForFileIndex(fileMetadata, ++embeddedFileIndex);
                File newFile = new File
                {
                    FileTypeDefinitionId = fileTypeDefinitionId,
                    OriginalEncoding = baseFile.OriginalEncoding,
                    OriginalFileName = baseFile.OriginalFileName,
                    PreferredTargetEncoding = baseFile.PreferredTargetEncoding,
                    Metadata = metadata,
                    Id = Guid.NewGuid().ToString(),
                };

                file = newFile;
                // A boundary right after a marker closes the embedded file at once, so that file
                // is yielded with no units and the boundary unit opens the next main part.
                if (structuralContent == "#GARLETOR_SUBCONTENT_BOUNDARY#")
                {
                    yield return new VirtualFile(file, paragraphUnits, skeleton);
                    paragraphUnits = new List<ParagraphUnit>();

                    var (boundaryMetadata, _) = GetMetadataForFileIndex(fileMetadata, ++embeddedFileIndex);
                    file = CreateNewFile(baseFile, boundaryMetadata);
                    // Main parts after the first drop this start key; the first main part keeps it
                    // when present.
                    file.Metadata.Remove("GARLETOR_SUBCONTENT_FILE_START");
                    ProcessParagraphUnit(pu, paragraphUnits);
                    state.BoundaryProcessed = true;
                    state.IsInMain = true;
                    // Skips the switch so the boundary unit is not added twice.
                    continue;
                }
            }

            switch (structuralContent)
            {
                case "#GARLETOR_SUBCONTENT_BOUNDARY#":
                    // Only the first boundary inside an embedded file splits; boundaries met in a
                    // main part or after that first one are just collected.
                    if (!state.IsInMain && !state.BoundaryProcessed)
                    {
                        state.BoundaryProcessed = true;

                        if (paragraphUnits.Count > 0)
                        {
                            yield return new VirtualFile(file, paragraphUnits, skeleton);
                            paragraphUnits = new List<ParagraphUnit>();
                        }

                        var (metadata, _) = GetMetadataForFileIndex(fileMetadata, ++embeddedFileIndex);
                        file = CreateNewFile(baseFile, metadata);
                        file.Metadata.Remove("GARLETOR_SUBCONTENT_FILE_START");

                        state.IsInMain = true;
                    }
                    // The boundary unit belongs to the main part that follows it.
                    ProcessParagraphUnit(pu, paragraphUnits);
                    break;
                case "#GARLETOR-SUBCONTENT-MARKER#":
                    ProcessParagraphUnit(pu, paragraphUnits);
                    // Resetting BoundaryProcessed lets the next embedded file be closed by its own
                    // boundary.
                    state.NextFileMarker = true;
                    state.BoundaryProcessed = false;
                    break;
                default:
                    ProcessParagraphUnit(pu, paragraphUnits);
                    break;
            }
        }


        // Flushes the trailing part; a part with no units is not emitted here.
        if (file != null && paragraphUnits.Count > 0)
        {
            yield return new VirtualFile(file, paragraphUnits, skeleton);
        }
    }

    /// <summary>
    /// Removes both indexed keys for every index from 0 through fileIndex inclusive, plus the count
    /// key; a count of 3 removes indices 0, 1, 2 and 3.
    /// </summary>
    private static void CleanMetadata(IDictionary<string, string> metadata, int fileIndex)
    {
        string currentFileMetadataKey;
        string currentFileTypeDefinitionIdKey;
        for (var i = 0; i <= fileIndex; i++)
        {
            currentFileMetadataKey = $"#DALDAVEL_FM#_{i}";
            currentFileTypeDefinitionIdKey = $"#DALDAVEL_SCM_FT_ID#{i}";
            metadata.Remove(currentFileMetadataKey);
            metadata.Remove(currentFileTypeDefinitionIdKey);
        }

        metadata.Remove("#DALDAVEL_FC#");
    }

    /// <summary>
    /// Even indices are main-file parts and odd indices are embedded files. Embedded metadata is
    /// stored as Base64-encoded UTF-8 JSON under an indexed key; for example index 3 reads
    /// "#DALDAVEL_FM#_3" and "#DALDAVEL_SCM_FT_ID#3".
    /// </summary>
    private (Dictionary<string, string> metadata, string fileTypeDefinitionId) GetMetadataForFileIndex(
        IDictionary<string, string> baseMetadata, int fileIndex)
    {
        string currentMetadataKey = $"#DALDAVEL_FM#_{fileIndex}";
        // Index 1 supplies fallback embedded metadata when neither the current index nor the cache
        // has any.
        string headMetadataKey = "#DALDAVEL_FM#_1";
        string currentFileTypeDefinitionIdKey = $"#DALDAVEL_SCM_FT_ID#{fileIndex}";

        var metadataCurrentExists = baseMetadata.TryGetValue(currentMetadataKey, out var currentMetadata);
        var fileTypeDefinitionIdExists = baseMetadata.TryGetValue(currentFileTypeDefinitionIdKey, out var currentFileTypeDefinitionId);

        var metadataCurrent = metadataCurrentExists ? currentMetadata : null;
        var metadataHead = baseMetadata.TryGetValue(headMetadataKey, out var headMetadata) ? headMetadata : null;

        Dictionary<string, string> currentDictionary = null;
        // Invalid Base64 or JSON throws here and ends the enumeration with that exception.
        if (!string.IsNullOrEmpty(metadataCurrent))
        {
            var base64Bytes = Convert.FromBase64String(metadataCurrent);
            currentDictionary =
                JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(base64Bytes));
        }

        // When the index 0 key exists, a main part overlays its own data on the clean metadata;
        // e.g. with index 2 holding {"k":"v"} the result is the clean metadata plus k=v. Without
        // that key, index 2's data is ignored. Main parts return no type id and leave the embedded
        // caches untouched.
        if (fileIndex % 2 == 0)
        {
            const string lastFileMetadataKey = "#DALDAVEL_FM#_0";
            var lastExists = baseMetadata.TryGetValue(lastFileMetadataKey, out _);
            if (lastExists)
            {
                Dictionary<string, string> resultDictionary = new(_cleanMetadata);
                if (currentDictionary != null)
                {
                    foreach (var kvp in currentDictionary)
                    {
                        resultDictionary[kvp.Key] = kvp.Value;
                    }
                }

                return (resultDictionary, null);
            }
            
            return (new Dictionary<string, string>(_cleanMetadata), null);
        }

        // Takes the index's own non-empty id, else index 1's id whenever that key exists, else the
        // id remembered from the previous embedded file.
        var currentEmbeddedContentProcessorFileTypeDefinitionId = fileTypeDefinitionIdExists && !string.IsNullOrEmpty(currentFileTypeDefinitionId)
            ? currentFileTypeDefinitionId
            : (baseMetadata.TryGetValue("#DALDAVEL_SCM_FT_ID#1", out var id)
                ? id
                : _currentEmbeddedContentProcessorFileTypeDefinitionId);
        if (currentDictionary != null)
        {
            _currentEmbeddedContentProcessorFileTypeDefinitionId =
                currentEmbeddedContentProcessorFileTypeDefinitionId;
            // For a known type, missing keys are filled from the cached head (present values win),
            // then every key in the semicolon-separated delete entry is removed; head
            // {a:1,b:2,c:3} with data {b:9, delete:"c"} gives {a:1,b:9}.
            if (!string.IsNullOrEmpty(_currentEmbeddedContentProcessorFileTypeDefinitionId) &&
                _embeddedFileTypeMetadataHeads.TryGetValue(
                    _currentEmbeddedContentProcessorFileTypeDefinitionId, out var headDictionary))
            {
                foreach (var kvp in headDictionary)
                {
                    if (!currentDictionary.ContainsKey(kvp.Key))
                    {
                        currentDictionary[kvp.Key] = kvp.Value;
                    }
                }

                if (currentDictionary.TryGetValue("#DALDAVEL_FM_DEL#", out var deleteList))
                {
                    foreach (var key in deleteList.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries))
                    {
                        currentDictionary.Remove(key);
                    }

                    currentDictionary.Remove("#DALDAVEL_FM_DEL#");
                }
            }
            else if (!string.IsNullOrEmpty(currentEmbeddedContentProcessorFileTypeDefinitionId))
            {
                var currentFileMetadataHead = new Dictionary<string, string>(currentDictionary);
                currentFileMetadataHead.Remove("#DALDAVEL_FM_DEL#");
                _embeddedFileTypeMetadataHeads[currentEmbeddedContentProcessorFileTypeDefinitionId] =
                    currentFileMetadataHead;
            }

            currentDictionary.Remove("#DALDAVEL_FM_DEL#");
            _currentEmbeddedFileMetadata = currentDictionary;
        }
        else
        {
            // With no data at this index, uses a copy of the cached head for the type, else index
            // 1's decoded data, else null.
            _currentEmbeddedContentProcessorFileTypeDefinitionId =
                currentEmbeddedContentProcessorFileTypeDefinitionId;
            if (!string.IsNullOrEmpty(currentEmbeddedContentProcessorFileTypeDefinitionId) &&
                _embeddedFileTypeMetadataHeads.TryGetValue(currentEmbeddedContentProcessorFileTypeDefinitionId,
                    out var headDictionary))
            {
                _currentEmbeddedFileMetadata = new Dictionary<string, string>(headDictionary);
            }
            else
            {
                var currentFileMetadataBase64Bytes = !string.IsNullOrEmpty(metadataHead)
                    ? Convert.FromBase64String(metadataHead)
                    : null;
                var currentFileMetadataObject = currentFileMetadataBase64Bytes != null
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(
                        Encoding.UTF8.GetString(currentFileMetadataBase64Bytes))
                    : null;
                _currentEmbeddedFileMetadata = currentFileMetadataObject != null
                    ? new Dictionary<string, string>(currentFileMetadataObject)
                    : null;
            }
        }

        // Returns a copy, so callers can change file metadata without touching the cached
        // dictionaries; null becomes an empty dictionary.
        return (new Dictionary<string, string>(_currentEmbeddedFileMetadata ?? new Dictionary<string, string>()), _currentEmbeddedContentProcessorFileTypeDefinitionId);
    }

    /// <summary>
    /// Copies the template's type id, file name and encodings but not its skeleton or dependency
    /// files; each part gets a new GUID id and its own copy of the metadata.
    /// </summary>
    private static File CreateNewFile(File templateFile, IDictionary<string, string> metadata)
    {
        return new File
        {
            FileTypeDefinitionId = templateFile.FileTypeDefinitionId,
            OriginalFileName = templateFile.OriginalFileName,
            OriginalEncoding = templateFile.OriginalEncoding,
            PreferredTargetEncoding = templateFile.PreferredTargetEncoding,
            Metadata = new Dictionary<string, string>(metadata),
            Id = Guid.NewGuid().ToString()
        };
    }

    private static void ProcessParagraphUnit(ParagraphUnit pu, List<ParagraphUnit> paragraphUnits)
    {
        paragraphUnits.Add(pu);
    }

    private static string? GetStructureTagContent(ParagraphUnit pu) =>
        (pu?.Source?.AllSubItems?.FirstOrDefault() as StructureTag)?.Definition?.TagContent;

    private struct ProcessingState
    {
        /// <summary>
        /// True while collecting main-document units; a boundary splits only when this is false.
        /// </summary>
        public bool IsInMain;
        /// <summary>
        /// Set by a marker unit; the next non-marker unit then starts an embedded file.
        /// </summary>
        public bool NextFileMarker;
        /// <summary>
        /// Set once an embedded file's boundary is handled; only a marker clears it.
        /// </summary>
        public bool BoundaryProcessed;
    }
}
