using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Bcm.BcmConverters.ToBilingualApi;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Newtonsoft.Json;
using BcmFile = Garletor.Core.Bcm.BcmModel.File;

namespace Garletor.Core.Bcm.BcmConverters;

/// <summary>
/// Reads a file (the program's bilingual file, or any file a file type of its manager reads) as a content model
/// document: the document's languages, each file's properties and dependency files, its paragraph units with their
/// segments, and the tags' definitions in the file's skeleton.
/// </summary>
public class FileToBcmConverter
{
    /// <summary>The id of the dependency file that holds the paragraph units' contexts.</summary>
    public const string ContextsDependencyFileId = "contexts";

    private readonly string _filePath;
    private readonly ICultureMetadataManager _cultureMetadataManager;
    private readonly CultureCode _sourceCulture;
    private readonly CultureCode _targetCulture;

    public FileToBcmConverter(string filePath, ICultureMetadataManager cultureMetadataManager)
        : this(filePath, cultureMetadataManager, null, null)
    {
    }

    /// <param name="sourceCulture">The document's source language where the file names none.</param>
    /// <param name="targetCulture">The document's target language where the file names none.</param>
    public FileToBcmConverter(string filePath, ICultureMetadataManager cultureMetadataManager, CultureCode sourceCulture, CultureCode targetCulture)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException("The file is not named.", nameof(filePath));
        }
        _filePath = filePath;
        _cultureMetadataManager = cultureMetadataManager;
        _sourceCulture = sourceCulture;
        _targetCulture = targetCulture;
    }

    /// <summary>
    /// The manager whose file types read the file; by default one that knows the program's bilingual file type.
    /// </summary>
    public IFileTypeManager FileTypeManager { get; set; }

    /// <summary>
    /// Whether the paragraph units' contexts are also given as a dependency file (<see cref="ContextsDependencyFileId"/>).
    /// </summary>
    public bool GenerateContextsDependencyFile { get; set; } = true;

    /// <summary>
    /// Whether the files of the bilingual document (a main file and the files embedded in it) become one file of the
    /// content model, the others' paragraph units after the first's; otherwise a file each.
    /// </summary>
    public bool GenerateFlatFormat { get; set; }

    /// <summary>
    /// The document, and its dependency files: those of its files, with the content of each that is no larger than
    /// <paramref name="subContentFileSize"/> kilobytes (a larger one is named only), and the contexts where asked for.
    /// </summary>
    public Task<(Document, List<DependencyFile>)> ConvertToBcmDocumentAndDependenciesAsync(int subContentFileSize)
    {
        Reader reader = Read();
        var dependencyFiles = new List<DependencyFile>();
        foreach (var dependency in reader.DependencyFiles)
        {
            var file = new DependencyFile(dependency.Id ?? Guid.NewGuid().ToString())
            {
                FileName = Path.GetFileName(dependency.OriginalFilePath ?? dependency.CurrentFilePath),
                OriginalFilePath = dependency.OriginalFilePath,
                OriginalLastChangeDate = dependency.OriginalLastChangeDate,
                PathRelativeToConverted = dependency.PathRelativeToConverted,
                Usage = BcmDocumentParser.ToBcm(dependency.ExpectedUsage),
            };
            if (dependency.FileExists && new FileInfo(dependency.CurrentFilePath).Length <= subContentFileSize * 1024L)
            {
                file.EmbeddedContent = Convert.ToBase64String(System.IO.File.ReadAllBytes(dependency.CurrentFilePath));
            }
            dependencyFiles.Add(file);
        }
        if (GenerateContextsDependencyFile)
        {
            var contexts = reader.Document.Files.ToDictionary(f => f.Id, f => f.ParagraphUnits.Where(u => u.ContextList.Count > 0)
                .ToDictionary(u => u.Id ?? string.Empty, u => u.ContextList.Select(id => f.Skeleton.ContextDefinitions.GetById(id)?.TypeId).ToList()));
            dependencyFiles.Add(new DependencyFile(ContextsDependencyFileId)
            {
                FileName = ContextsDependencyFileId + ".json",
                Usage = Garletor.Core.Bcm.BcmModel.DependencyFileUsage.None,
                EmbeddedContent = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(contexts))),
            });
        }
        return Task.FromResult((reader.Document, dependencyFiles));
    }

    /// <summary>
    /// The document as it was given (its ids, skeleton, metadata and structure), with the targets, confirmation levels
    /// and origins the file now holds for its paragraph units (matched by id); units of the file the document lacks are
    /// added to the document's file of their file.
    /// </summary>
    public Task<Document> ConvertToBcmDocumentAndUpdateAsync(Document document)
    {
        if (document == null)
        {
            throw new ArgumentNullException(nameof(document));
        }
        Document read = Read().Document;
        var units = document.Files.SelectMany(f => f.ParagraphUnits).Where(u => !string.IsNullOrEmpty(u.Id))
            .GroupBy(u => u.Id).ToDictionary(g => g.Key, g => g.First());
        for (int fileIndex = 0; fileIndex < read.Files.Count; fileIndex++)
        {
            BcmFile readFile = read.Files[fileIndex];
            BcmFile documentFile = document.Files.FirstOrDefault(f => f.Id == readFile.Id)
                ?? (fileIndex < document.Files.Count ? document.Files[fileIndex] : document.Files.LastOrDefault());
            foreach (ParagraphUnit readUnit in readFile.ParagraphUnits.ToList())
            {
                if (readUnit.Id != null && units.TryGetValue(readUnit.Id, out ParagraphUnit unit))
                {
                    FileSkeleton skeleton = unit.ParentFile?.Skeleton ?? documentFile?.Skeleton;
                    unit.Target = RemapTags(readUnit.Target, readFile.Skeleton, skeleton);
                }
                else if (documentFile != null)
                {
                    readUnit.Source = RemapTags(readUnit.Source, readFile.Skeleton, documentFile.Skeleton);
                    readUnit.Target = RemapTags(readUnit.Target, readFile.Skeleton, documentFile.Skeleton);
                    readFile.ParagraphUnits.Remove(readUnit);
                    documentFile.ParagraphUnits.Add(readUnit);
                }
            }
        }
        document.SourceLanguageCode = document.SourceLanguageCode ?? read.SourceLanguageCode;
        document.TargetLanguageCode = document.TargetLanguageCode ?? read.TargetLanguageCode;
        return Task.FromResult(document);
    }

    /// <summary>
    /// A copy of the paragraph whose tags name the definitions of <paramref name="to"/> like those they named in
    /// <paramref name="from"/> (added to it where it has none like them).
    /// </summary>
    private static Paragraph RemapTags(Paragraph paragraph, FileSkeleton from, FileSkeleton to)
    {
        Paragraph copy = paragraph.Clone();
        if (to == null || ReferenceEquals(from, to))
        {
            return copy;
        }
        foreach (MarkupData item in copy.AllSubItems)
        {
            switch (item)
            {
                case TagPair pair when from.TagPairDefinitions.GetById(pair.TagPairDefinitionId) is TagPairDefinition definition:
                    pair.TagPairDefinitionId = to.TagPairDefinitions.GetOrAdd(definition.Clone()).Id;
                    break;
                case PlaceholderTag placeholder when from.PlaceholderTagDefinitions.GetById(placeholder.PlaceholderTagDefinitionId) is PlaceholderTagDefinition definition:
                    placeholder.PlaceholderTagDefinitionId = to.PlaceholderTagDefinitions.GetOrAdd(definition.Clone()).Id;
                    break;
            }
        }
        return copy;
    }

    private Reader Read()
    {
        if (!System.IO.File.Exists(_filePath))
        {
            throw new FileNotFoundException("The file to convert was not found.", _filePath);
        }
        IFileTypeManager manager = FileTypeManager ?? CreateDefaultFileTypeManager();
        var reader = new Reader(GenerateFlatFormat);
        IMultiFileConverter converter = manager.GetConverter(_filePath, null);
        converter.AddBilingualProcessor(reader);
        converter.Parse();

        Document document = reader.Document;
        document.Name = Path.GetFileName(_filePath);
        document.SourceLanguageCode = document.SourceLanguageCode ?? _sourceCulture?.Name;
        document.TargetLanguageCode = document.TargetLanguageCode ?? _targetCulture?.Name;
        return reader;
    }

    private static IFileTypeManager CreateDefaultFileTypeManager()
    {
        var manager = new PocoFilterManager(false);
        manager.AddFileTypeDefinition(manager.DefaultBilingualFileTypeDefinition);
        return manager;
    }

    /// <summary>
    /// Collects the bilingual content as the content model's.
    /// </summary>
    private sealed class Reader : AbstractBilingualContentProcessor
    {
        private readonly bool _flat;
        private BcmFile _file;

        public Reader(bool flat)
        {
            _flat = flat;
        }

        public Document Document { get; } = new Document();

        public List<IDependencyFileProperties> DependencyFiles { get; } = new List<IDependencyFileProperties>();

        public override void Initialize(IDocumentProperties documentInfo)
        {
            Document.SourceLanguageCode = documentInfo?.SourceLanguage?.CultureInfo?.Name;
            Document.TargetLanguageCode = documentInfo?.TargetLanguage?.CultureInfo?.Name;
            base.Initialize(documentInfo);
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            IPersistentFileConversionProperties properties = fileInfo?.FileConversionProperties;
            if (properties != null)
            {
                DependencyFiles.AddRange(properties.DependencyFiles);
                Document.SourceLanguageCode = Document.SourceLanguageCode ?? properties.SourceLanguage?.CultureInfo?.Name;
                Document.TargetLanguageCode = Document.TargetLanguageCode ?? properties.TargetLanguage?.CultureInfo?.Name;
            }
            if (!_flat || _file == null)
            {
                _file = new BcmFile(properties?.FileId.Id ?? Guid.NewGuid().ToString())
                {
                    FileTypeDefinitionId = properties?.FileTypeDefinitionId.Id,
                    OriginalFileName = Path.GetFileName(properties?.OriginalFilePath ?? properties?.InputFilePath ?? string.Empty),
                    OriginalEncoding = properties?.OriginalEncoding?.Name,
                    PreferredTargetEncoding = properties?.PreferredTargetEncoding?.Name,
                };
                foreach (KeyValuePair<string, string> entry in properties?.MetaData ?? Enumerable.Empty<KeyValuePair<string, string>>())
                {
                    _file.SetMetadata(entry.Key, entry.Value);
                }
                Document.Files.Add(_file);
            }
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            ParagraphUnit unit = BcmBilingualMapping.ToBcm(paragraphUnit, _file.Skeleton);
            foreach (IContextInfo context in paragraphUnit.Properties?.Contexts?.Contexts ?? Enumerable.Empty<IContextInfo>())
            {
                ContextDefinition definition = _file.Skeleton.ContextDefinitions.GetOrAdd(new ContextDefinition(0)
                {
                    TypeId = context.ContextType,
                    DisplayName = context.DisplayName,
                    DisplayCode = context.DisplayCode,
                    Description = context.Description,
                });
                unit.ContextList.Add(definition.Id);
            }
            _file.ParagraphUnits.Add(unit);
            base.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
