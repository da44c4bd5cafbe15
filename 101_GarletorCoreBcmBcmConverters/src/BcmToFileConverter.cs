using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Bcm.BcmConverters.ToBilingualApi;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Bcm.BcmConverters;

/// <summary>
/// Writes a content model document as the program's bilingual file, through a file type manager's default bilingual
/// file type. With a source file (the source language's bilingual file, or the native file the document was made from)
/// that file is read again and its paragraph units take the document's targets, so that the output keeps all the
/// source file holds; with none, the document itself is the content, its files, skeleton and dependency files those of
/// the output.
/// </summary>
public class BcmToFileConverter
{
    private readonly Document _document;
    private readonly string _sourceFilePath;
    private readonly string _outputFilePath;
    private readonly List<DependencyFile> _dependencyFiles;
    private readonly ICultureMetadataManager _cultureMetadataManager;
    private readonly EventHandler<MessageEventArgs> _messageHandler;

    private BcmToFileConverter(Document document, string sourceFilePath, string outputFilePath, List<DependencyFile> dependencyFiles,
        IFileTypeManager fileTypeManager, ICultureMetadataManager cultureMetadataManager, bool isNativeSourceFile,
        EventHandler<MessageEventArgs> messageHandler)
    {
        _document = document ?? throw new ArgumentNullException(nameof(document));
        if (string.IsNullOrWhiteSpace(outputFilePath))
        {
            throw new ArgumentException("The output file is not named.", nameof(outputFilePath));
        }
        _sourceFilePath = sourceFilePath;
        _outputFilePath = outputFilePath;
        _dependencyFiles = dependencyFiles ?? new List<DependencyFile>();
        FileTypeManager = fileTypeManager;
        _cultureMetadataManager = cultureMetadataManager;
        IsNativeSourceFile = isNativeSourceFile;
        _messageHandler = messageHandler;
    }

    /// <summary>
    /// A converter that writes the document alone (no source file) to <paramref name="outputFilePath"/>.
    /// </summary>
    public static Task<BcmToFileConverter> CreateAsync(Document bcmDocument, string outputFilePath, List<DependencyFile> dependencyFiles,
        IFileTypeManager fileTypeManager, EventHandler<MessageEventArgs> messageHandler, ICultureMetadataManager cultureMetadataManager)
    {
        return Task.FromResult(new BcmToFileConverter(bcmDocument, null, outputFilePath, dependencyFiles, fileTypeManager, cultureMetadataManager,
            false, messageHandler));
    }

    /// <summary>
    /// A converter that reads the source file again (a native file when <paramref name="isNativeSourceFile"/>) and
    /// gives it the document's targets; without a source file it writes the document alone.
    /// </summary>
    public static Task<BcmToFileConverter> CreateAsync(Document bcmDocument, string sourceFilePath, string outputFilePath,
        List<DependencyFile> dependencyFiles, IFileTypeManager fileTypeManager, ICultureMetadataManager cultureMetadataManager,
        bool isNativeSourceFile)
    {
        return Task.FromResult(new BcmToFileConverter(bcmDocument, sourceFilePath, outputFilePath, dependencyFiles, fileTypeManager,
            cultureMetadataManager, isNativeSourceFile, null));
    }

    /// <summary>
    /// A converter that reads the source bilingual file again and gives it the document's targets.
    /// </summary>
    public static Task<BcmToFileConverter> CreateAsync(Document bcmDocument, string sourceFilePath, string outputFilePath,
        IFileTypeManager fileTypeManager, ICultureMetadataManager cultureMetadataManager)
    {
        return Task.FromResult(new BcmToFileConverter(bcmDocument, sourceFilePath, outputFilePath, null, fileTypeManager,
            cultureMetadataManager, false, null));
    }

    /// <summary>
    /// The manager whose default bilingual file type writes the output (and whose file types read the source file).
    /// </summary>
    public IFileTypeManager FileTypeManager { get; set; }

    /// <summary>
    /// What is written: <see cref="ContentRestriction.TranslatableOnly"/> leaves out the document's structure
    /// paragraph units, <see cref="ContentRestriction.Source"/> its targets.
    /// </summary>
    public ContentRestriction ContentRestriction { get; set; }

    public bool IsNativeSourceFile { get; }

    /// <summary>
    /// How many paragraph units of the source file took a target from the document (when a source file is read).
    /// </summary>
    public int MergedParagraphUnitCount { get; private set; }

    /// <summary>
    /// Writes the output file.
    /// </summary>
    public void Convert()
    {
        if (FileTypeManager == null)
        {
            throw new InvalidOperationException("The converter has no file type manager.");
        }
        string folder = Path.GetDirectoryName(Path.GetFullPath(_outputFilePath));
        if (!string.IsNullOrEmpty(folder))
        {
            Directory.CreateDirectory(folder);
        }

        Language sourceLanguage = GetLanguage(_document.SourceLanguageCode);
        Language targetLanguage = GetLanguage(_document.TargetLanguageCode);
        if (!string.IsNullOrEmpty(_sourceFilePath) && System.IO.File.Exists(_sourceFilePath))
        {
            var merger = new BcmTargetMerger(_document);
            IMultiFileConverter converter = FileTypeManager.GetConverterToDefaultBilingual(new[] { _sourceFilePath }, _outputFilePath,
                targetLanguage, null, _messageHandler);
            converter.AddBilingualProcessor(merger);
            converter.Parse();
            MergedParagraphUnitCount = merger.MergedCount;
            return;
        }

        string dependencyFilesFolder = Path.Combine(Path.GetTempPath(), "BcmDependencyFiles", Guid.NewGuid().ToString());
        try
        {
            var parser = new BcmDocumentParser(_document, sourceLanguage, targetLanguage, _dependencyFiles, dependencyFilesFolder)
            {
                TranslatableOnly = ContentRestriction == ContentRestriction.TranslatableOnly,
                IncludeTargets = ContentRestriction != ContentRestriction.Source,
            };
            IMultiFileConverter converter = FileTypeManager.GetConverterToDefaultBilingual(parser, _outputFilePath);
            if (_messageHandler != null)
            {
                converter.Message += _messageHandler;
            }
            converter.Parse();
        }
        finally
        {
            if (Directory.Exists(dependencyFilesFolder))
            {
                Directory.Delete(dependencyFilesFolder, true);
            }
        }
    }

    private Language GetLanguage(string languageCode)
    {
        return string.IsNullOrEmpty(languageCode) ? null : new Language(TransUnitBcmMapping.GetCulture(_cultureMetadataManager, languageCode));
    }
}
