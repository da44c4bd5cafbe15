/*
 * Turns a content model document into calls on a bilingual output. The first call of ParseNext
 * sets up the document properties and starts the output. Each call then sends one file's
 * properties and paragraph units, and the last call completes the output. Building the file
 * properties also writes any dependency file content the document carries to disk and links that
 * file by its path. Static helpers decode that content and map dependency file usages both ways
 * between the content model and the native framework.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using BcmDependencyFileUsage = Garletor.Core.Bcm.BcmModel.DependencyFileUsage;
using BcmFile = Garletor.Core.Bcm.BcmModel.File;
using NativeDependencyFileUsage = Garletor.FileTypeSupport.Framework.NativeApi.DependencyFileUsage;

namespace Garletor.Core.Bcm.BcmConverters.ToBilingualApi;

/// <summary>
/// Reads a content model document as bilingual content: the document's languages, then each file with its properties
/// (its id, file type, original name, encodings, metadata and dependency files) and its paragraph units; one file a call
/// of <see cref="ParseNext"/>.
/// </summary>
internal class BcmDocumentParser : AbstractBilingualParser
{
    private readonly Document _document;
    private readonly Language _sourceLanguage;
    private readonly Language _targetLanguage;
    private readonly IList<DependencyFile> _dependencyFiles;
    private readonly string _dependencyFilesFolder;
    /// <summary>
    /// Holds -1 until ParseNext first runs. After that it is the index of the next file to send, so
    /// it doubles as the count of files already sent.
    /// </summary>
    private int _nextFile = -1;

    /// <param name="dependencyFiles">The dependency files of the document's files besides those each file names.</param>
    /// <param name="dependencyFilesFolder">Where the dependency files whose content the document carries are written.</param>
    public BcmDocumentParser(Document document, Language sourceLanguage, Language targetLanguage, IList<DependencyFile> dependencyFiles,
        string dependencyFilesFolder)
    {
        _document = document ?? throw new ArgumentNullException(nameof(document));
        _sourceLanguage = sourceLanguage;
        _targetLanguage = targetLanguage;
        // A null list is treated as no extra dependency files, so CreateFileProperties can filter
        // it without a null check.
        _dependencyFiles = dependencyFiles ?? new List<DependencyFile>();
        _dependencyFilesFolder = dependencyFilesFolder;
    }

    /// <summary>
    /// Whether the structure paragraph units are left out (only what is translated is written).
    /// </summary>
    public bool TranslatableOnly { get; set; }

    /// <summary>
    /// Whether the paragraph units carry their targets.
    /// </summary>
    public bool IncludeTargets { get; set; } = true;

    public override bool ParseNext()
    {
        // Runs on the first call only. The output must be initialized with the document properties
        // before any file properties reach it.
        if (_nextFile < 0)
        {
            IDocumentProperties documentProperties = DocumentProperties ?? ItemFactory.CreateDocumentProperties();
            // Languages already set on existing document properties win, and the constructor's
            // languages only fill gaps.
            documentProperties.SourceLanguage = documentProperties.SourceLanguage ?? _sourceLanguage;
            documentProperties.TargetLanguage = documentProperties.TargetLanguage ?? _targetLanguage;
            DocumentProperties = documentProperties;
            Output.Initialize(documentProperties);
            _nextFile = 0;
        }

        // Sends at most one file per call. For a document with no files the first call skips
        // straight to completing the output.
        if (_nextFile < _document.Files.Count)
        {
            BcmFile file = _document.Files[_nextFile++];
            // The index was just incremented, so _nextFile equals 1 only while the first file is
            // being sent. That file alone takes the extra dependency files.
            Output.SetFileProperties(CreateFileProperties(file, _nextFile == 1));
            foreach (ParagraphUnit unit in file.ParagraphUnits)
            {
                // With TranslatableOnly set, structure units are not sent at all, so the output
                // sees only units that are not structure.
                if (TranslatableOnly && unit.IsStructure)
                {
                    continue;
                }
                Output.ProcessParagraphUnit(BcmBilingualMapping.ToBilingual(unit, file.Skeleton, ItemFactory, IncludeTargets));
            }
            Output.FileComplete();
            // Progress is the share of files sent, rounded down. For 3 files it reports 33, 66 and
            // then 100. The division runs only when a file exists, so the count is never zero
            // here.
            OnProgress((byte)(_nextFile * 100 / _document.Files.Count));
        }

        // Returns true while files remain. The call that sends the last file, or finds none, also
        // calls Output.Complete and returns false.
        if (_nextFile < _document.Files.Count)
        {
            return true;
        }
        Output.Complete();
        return false;
    }

    private IFileProperties CreateFileProperties(BcmFile file, bool first)
    {
        IFileProperties fileProperties = ItemFactory.CreateFileProperties();
        IPersistentFileConversionProperties properties = fileProperties.FileConversionProperties;
        // A file with no id gets a fresh GUID, so its file id differs on every run.
        properties.FileId = new FileId(string.IsNullOrEmpty(file.Id) ? Guid.NewGuid().ToString() : file.Id);
        properties.FileTypeDefinitionId = new FileTypeDefinitionId(file.FileTypeDefinitionId ?? string.Empty);
        // Falls back to the document's name, and that one name serves as both the original and the
        // input path.
        string originalName = string.IsNullOrEmpty(file.OriginalFileName) ? _document.Name : file.OriginalFileName;
        properties.OriginalFilePath = originalName;
        properties.InputFilePath = originalName;
        // The creation date is the local time of conversion, not a value read from the document.
        properties.CreationDate = DateTime.Now;
        properties.SourceLanguage = _sourceLanguage;
        properties.TargetLanguage = _targetLanguage;
        if (!string.IsNullOrEmpty(file.OriginalEncoding))
        {
            properties.OriginalEncoding = new Codepage(file.OriginalEncoding);
        }
        if (!string.IsNullOrEmpty(file.PreferredTargetEncoding))
        {
            properties.PreferredTargetEncoding = new Codepage(file.PreferredTargetEncoding);
        }
        foreach (KeyValuePair<string, string> entry in file.Metadata)
        {
            properties.SetMetaData(entry.Key, entry.Value);
        }

        // The file's own dependency files come first, and a null list counts as empty.
        IEnumerable<DependencyFile> dependencyFiles = file.DependencyFiles ?? Enumerable.Empty<DependencyFile>();
        if (first)
        {
            // Adds the constructor's dependency files to the first file only, leaving out any
            // whose id the file already names. For example, an own file with id A plus extra files
            // A and B gives A (own) and B.
            dependencyFiles = dependencyFiles.Concat(_dependencyFiles.Where(d => file.DependencyFiles == null || file.DependencyFiles.All(own => own.Id != d.Id)));
        }
        foreach (DependencyFile dependencyFile in dependencyFiles)
        {
            string path = WriteDependencyFile(dependencyFile);
            // A dependency file with no content written to disk is left out of the file properties
            // entirely.
            if (path == null)
            {
                continue;
            }
            IDependencyFileProperties dependency = ItemFactory.PropertiesFactory.CreateDependencyFileProperties(path);
            dependency.Id = dependencyFile.Id;
            // The original path falls back to the bare file name when none is recorded.
            dependency.OriginalFilePath = dependencyFile.OriginalFilePath ?? dependencyFile.FileName;
            dependency.PathRelativeToConverted = dependencyFile.PathRelativeToConverted;
            dependency.ExpectedUsage = ToNative(dependencyFile.Usage);
            if (dependencyFile.OriginalLastChangeDate.HasValue)
            {
                dependency.OriginalLastChangeDate = dependencyFile.OriginalLastChangeDate.Value;
            }
            properties.AddDependencyFile(dependency);
        }
        return fileProperties;
    }

    /// <summary>
    /// Writes the dependency file's content (base64, or else text) to the dependency files' folder under its name; null
    /// when the document carries no content of it.
    /// </summary>
    private string WriteDependencyFile(DependencyFile dependencyFile)
    {
        // Without content or without a target folder, nothing is written and the caller drops this
        // dependency.
        if (string.IsNullOrEmpty(dependencyFile.EmbeddedContent) || string.IsNullOrEmpty(_dependencyFilesFolder))
        {
            return null;
        }
        // Each dependency gets its own subfolder named by its id, or by a new GUID when it has
        // none, so files with the same name don't overwrite each other.
        string folder = Path.Combine(_dependencyFilesFolder, dependencyFile.Id ?? Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        // Path.GetFileName keeps only the last part of the name, so the file lands directly in
        // that subfolder. A missing name becomes "dependency".
        string path = Path.Combine(folder, string.IsNullOrEmpty(dependencyFile.FileName) ? "dependency" : Path.GetFileName(dependencyFile.FileName));
        System.IO.File.WriteAllBytes(path, DecodeContent(dependencyFile.EmbeddedContent));
        return path;
    }

    internal static byte[] DecodeContent(string content)
    {
        try
        {
            // Content is read as base64 first. Only when that fails is the string taken as text
            // and stored as UTF-8 bytes.
            return Convert.FromBase64String(content);
        }
        catch (FormatException)
        {
            return System.Text.Encoding.UTF8.GetBytes(content);
        }
    }

    internal static NativeDependencyFileUsage ToNative(BcmDependencyFileUsage usage)
    {
        // Maps each content model usage to the native flag of the same name. Any other value maps
        // to None.
        switch (usage)
        {
            case BcmDependencyFileUsage.Extraction:
                return NativeDependencyFileUsage.Extraction;
            case BcmDependencyFileUsage.Generation:
                return NativeDependencyFileUsage.Generation;
            case BcmDependencyFileUsage.Final:
                return NativeDependencyFileUsage.Final;
            case BcmDependencyFileUsage.Source:
                return NativeDependencyFileUsage.Source;
            default:
                return NativeDependencyFileUsage.None;
        }
    }

    internal static BcmDependencyFileUsage ToBcm(NativeDependencyFileUsage usage)
    {
        // The native usage is a flags value, while the content model keeps one usage. The checks
        // pick the first set flag in the order Source, Final, Generation, Extraction. For example,
        // Extraction plus Generation gives Generation, and no flag gives None.
        if ((usage & NativeDependencyFileUsage.Source) != 0)
        {
            return BcmDependencyFileUsage.Source;
        }
        if ((usage & NativeDependencyFileUsage.Final) != 0)
        {
            return BcmDependencyFileUsage.Final;
        }
        if ((usage & NativeDependencyFileUsage.Generation) != 0)
        {
            return BcmDependencyFileUsage.Generation;
        }
        return (usage & NativeDependencyFileUsage.Extraction) != 0 ? BcmDependencyFileUsage.Extraction : BcmDependencyFileUsage.None;
    }
}
